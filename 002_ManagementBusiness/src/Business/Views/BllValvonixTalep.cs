/*
 * Lists ValvonixTalep rows of one Tur, with start dates (BaslamaTarihi) inside an inclusive range.
 * A substring search runs over seven text columns. Optional filters cover client, staff id, status
 * text and staff name. Closed rows are hidden unless kapandi is true.
 */
using System.Linq.Expressions;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business.Views
{
    public class BllValvonixTalep : Repository<ValvonixTalep>
    {
        public List<ValvonixTalep> Listele(
            string aranan,
            int cariId,
            int personelId,
            DateTime tarih1,
            DateTime tarih2,
            string personeladi,
            string durumu,
            int tur,
            bool? kapandi = null
        )
        {
            // aranan must not be null because it is lower-cased directly. Durumu and personeladi
            // are compared exactly as passed, without lower-casing.
            aranan = aranan.ToLower();
            // The kapandi clause parses as (kapandi is null or false) ? open-only : true. So null
            // and false keep only rows whose Kapandi is null or 0, and true returns open and
            // closed rows alike. Tur is always filtered, so every call must pass the wanted type.
            return this.GetAll(a =>
                    (
                        string.IsNullOrEmpty(aranan)
                        || (a.CariName ?? "").ToLower().Contains(aranan)
                        || (a.Talep ?? "").ToLower().Contains(aranan)
                        || (a.TalepAciklama ?? "").ToLower().Contains(aranan)
                        || (a.TalepDetay ?? "").ToLower().Contains(aranan)
                        || (a.PersonelAdi ?? "").ToLower().Contains(aranan)
                        || (a.UrunAdi ?? "").ToLower().Contains(aranan)
                        || (a.UrunKodu ?? "").ToLower().Contains(aranan)
                    )
                    && (cariId > 0 ? a.CariLogicalref == cariId : true)
                    && (personelId > 0 ? a.Personeld == personelId : true)
                    && (a.BaslamaTarihi <= tarih2 && a.BaslamaTarihi >= tarih1)
                    && (string.IsNullOrEmpty(durumu) || a.Durumu == durumu)
                    && (string.IsNullOrEmpty(personeladi) || a.PersonelAdi == personeladi)
                    && (a.Tur == tur)
                    && (
                        kapandi == null || kapandi == false
                            ? a.Kapandi == null || a.Kapandi == 0
                            : true
                    )
                )
                .ToList();
        }
    }
}
