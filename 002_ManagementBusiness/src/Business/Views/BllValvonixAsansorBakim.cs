/*
 * Lists elevator maintenance records within a date window, with optional text, elevator, staff and
 * account filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixAsansorBakim : Repository<ValvonixAsansorBakim>
    {
        /// <summary>
        /// aranan must be non-null, and its term is searched in definition, slip number, address
        /// and code. Staff is matched on BakanPersonelId, and the id filters are off at 0 or below.
        /// aktiflik true, the default, keeps only rows whose Durumu is false.
        /// </summary>
        public List<ValvonixAsansorBakim> Listele(string aranan, int asansorId=-1, int personelId=-1,int cariId = -1,bool aktiflik = true,
            DateTime? tarih1 = null,DateTime? tarih2 = null)
        {
            aranan = aranan.ToLower(); 

            // With no start given, the fixed date in this constructor applies, so older
            // maintenance appears only when tarih1 is passed.
            tarih1 ??= new DateTime(2025, 1, 1); // her zaman 2025 son baktığımız olabilsin az kayıt gelir zaten devamda zaman zaman eleyerek şuan senkron zordu
            // With no end given, the window ends at 23:59:59 on the last day of the current year,
            // and both bounds on BakimTarihi are inclusive.
            tarih2 ??= new DateTime(DateTime.Now.Year,12, 31, 23, 59, 59);
            return GetAll(a =>
            (
            string.IsNullOrEmpty(aranan) || (a.Definition ?? "").ToLower().Contains(aranan) ||
            (a.FisNo ?? "").ToLower().Contains(aranan) || (a.Addr ?? "").ToLower().Contains(aranan) 
            || (a.Code ?? "").ToLower().Contains(aranan)  
            )
            && (asansorId > 0 ? a.AsansorId == asansorId : true)
            && (personelId > 0 ? a.BakanPersonelId == personelId : true)
            && (cariId > 0 ? a.CariId == cariId : true)
            && ( a.BakimTarihi <= tarih2 && a.BakimTarihi >= tarih1 ) // başlangıç ve bitiş tarihleri diyelim o aralıkta yapılan bakımları getir 
            && (aktiflik ? a.Durumu == false : true)
            ).ToList();
        }
    }
}
