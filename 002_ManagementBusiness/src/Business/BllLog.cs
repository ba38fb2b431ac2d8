/*
 * Writes log entries and filters them by account and record id through the inherited repository.
 */
using System;
using System.Collections.Generic;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;

namespace ManagementBusiness.Business
{
    public class BllLog : Repository<DvLog>
    {
        /// <summary>
        /// Stamps the local DateTime.Now and inserts the entry at once. cariId and ptId default to
        /// -1 when omitted.
        /// </summary>
        public DvLog LogEkle(short logTipi,string logs,int kullaniciId,string kullaniciAciklama=null, int cariId = -1, int ptId = -1)
        {
            var log = new DvLog()
            {
                Tarih = DateTime.Now,
                LogTipi = logTipi,
                Logs = logs,
                KullaniciId = kullaniciId,
                KullaniciAciklama = kullaniciAciklama,
                CariId = cariId,
                PtId = ptId
            };
            
            Add(log);
            return log;
        }
        /// <summary>
        /// A null argument drops that filter, so passing both as null returns every log. Example:
        /// LogListele(5, null) returns all entries with CariId 5, whatever their PtId.
        /// </summary>
        public List<DvLog> LogListele(int? cariId,int? ptId)
        {
            return GetAll(a =>
              
                (cariId==null || a.CariId == cariId)&&
                (ptId == null||a.PtId == ptId)
             );
            
        }
    }
}
