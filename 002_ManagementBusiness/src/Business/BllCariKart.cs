/*
 * Creates or updates account cards. A positive Logicalref means an update of the stored row, where
 * only non-blank text fields and non-null value fields overwrite stored values, so a partial card
 * leaves the rest as it was. Any other Logicalref means an insert, after each missing field is
 * given a default. CariKonumGuncelle separately writes the latitude and longitude of one card.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ManagementBusiness.Business
{
    public class BllCariKart : Repository<LgClcard>
    {
        public object CariEkleGuncelle(LgClcard cari)
        {
            DateTime t = DateTime.Now;
            using var context = new LogoContext();
            var guncelTarih = DateTime.Now;

            if (cari.Logicalref > 0)
            {
                // An unknown Logicalref throws here instead of falling through to the insert path.
                var mevcut = context.LgClcard.Find(cari.Logicalref) ?? throw new Exception("Güncellenecek cari kart bulunamadı.");

                // Alanları sadece dolu geldiyse güncelle
                SetIfNotEmpty(cari.Code, v => mevcut.Code = v);
                // Whitespace-only text such as "  " counts as empty, so a text field cannot be
                // cleared through this method.
                SetIfNotEmpty(cari.Definition, v => mevcut.Definition = v);
                SetIfNotEmpty(cari.Addr1, v => mevcut.Addr1 = v);
                SetIfNotEmpty(cari.Telnrs1, v => mevcut.Telnrs1 = v);
                SetIfNotEmpty(cari.Taxnr, v => mevcut.Taxnr = v);
                SetIfNotEmpty(cari.Taxoffice, v => mevcut.Taxoffice = v);
                SetIfNotEmpty(cari.Tckno, v => mevcut.Tckno = v);
                SetIfNotEmpty(cari.Cyphcode, v => mevcut.Cyphcode = v);
                SetIfNotEmpty(cari.Specode, v => mevcut.Specode = v);
                SetIfNotEmpty(cari.Emailaddr, v => mevcut.Emailaddr = v);
                SetIfNotEmpty(cari.Incharge, v => mevcut.Incharge = v);
                SetIfNotEmpty(cari.City, v => mevcut.City = v);
                SetIfNotEmpty(cari.Town, v => mevcut.Town = v);
                SetIfNotEmpty(cari.Active, v => mevcut.Active = v);

                // Sistem alanları
                mevcut.CapiblockModifieddate = guncelTarih;
                mevcut.CapiblockModifiedhour = (short)guncelTarih.Hour;
                mevcut.CapiblockModifiedmin = (short)guncelTarih.Minute;
                mevcut.CapiblockModifiedsec = (short)guncelTarih.Second;

                // The entity returned by Find is tracked by this context, so saving writes the
                // changes without an Update call.
                context.SaveChanges();
                return mevcut;
            }
            else
            {
                cari.CapiblockCreadeddate = t;
                cari.CapiblockCreatedhour = (short)t.Hour;
                cari.CapiblockCreatedmin = (short)t.Minute;
                cari.CapiblockCreatedsec = (short)t.Second;

                // A missing Code falls back to GetCariKodu, which returns an empty string.
                cari.Code ??= GetCariKodu();
                cari.Definition ??= "";
                cari.Definition2 ??= "";
                cari.Cyphcode ??= "";
                cari.Specode ??= "";
                cari.Specode2 ??= "";
                cari.Specode3 ??= "";
                cari.Specode4 ??= "";
                cari.Specode5 ??= "";
                cari.Active ??= 0;
                cari.Cardtype ??= 3;
                cari.Addr1 ??= "";
                cari.Addr2 ??= "";
                cari.City ??= "";
                cari.Country ??= "";
                cari.Postcode ??= "";
                cari.Telnrs1 ??= "";
                cari.Faxnr ??= "";
                cari.Taxnr ??= "";
                cari.Taxoffice ??= "";
                cari.Incharge ??= "";
                cari.Discrate ??= 0.0;
                cari.Extenref ??= 0;
                cari.Paymentref ??= 0;
                cari.Emailaddr ??= "";
                cari.Emailaddr2 ??= "";
                cari.Emailaddr3 ??= "";
                cari.Webaddr ??= "";
                cari.Warnmethod ??= 0;
                cari.Warnemailaddr ??= "";
                cari.Warnfaxnr ??= "";
                cari.Clanguage ??= 1;
                cari.Vatnr ??= "";
                cari.Blocked ??= 0;
                cari.Bankbranchs1 ??= "";
                cari.Bankbranchs2 ??= "";
                cari.Bankbranchs3 ??= "";
                cari.Bankbranchs4 ??= "";
                cari.Bankbranchs5 ??= "";
                cari.Bankbranchs6 ??= "";
                cari.Bankbranchs7 ??= "";
                cari.Bankaccounts1 ??= "";
                cari.Bankaccounts2 ??= "";
                cari.Bankaccounts3 ??= "";
                cari.Bankaccounts4 ??= "";
                cari.Bankaccounts5 ??= "";
                cari.Bankaccounts6 ??= "";
                cari.Bankaccounts7 ??= "";
                cari.Deliverymethod ??= "";
                cari.Deliveryfirm ??= "";
                cari.Ccurrency ??= 0;
                cari.Textinc ??= 0;
                cari.Siteid ??= 0;
                cari.Recstatus ??= 0;
                cari.Orglogicref ??= 0;
                // Logoid takes Taxnr when it is non-empty and otherwise Tckno, e.g. Taxnr "" and
                // Tckno "123" gives "123". This runs after Taxnr was defaulted, so a null Taxnr
                // has already become "".
                cari.Logoid = string.IsNullOrEmpty(cari.Taxnr) ? cari.Tckno : cari.Taxnr;
                cari.Lowlevelcodes1 ??= 0;
                // The country code and name are overwritten unconditionally, unlike the ??=
                // defaults above.
                cari.Countrycode = "TR";
                cari.Country = "TÜRKİYE";

                // Yeni kayıt
                if (cari.Logicalref > 0)
                {
                    Update(cari);
                }
                else
                {
                    // A negative Logicalref is reset to 0 before Add.
                    cari.Logicalref = 0;
                    Add(cari);
                }
                return cari;
            }
        }

        private string GetCariKodu()
        {
            return "";
        }

        /// <summary>
        /// Overwrites both coordinates exactly as given, including null or empty strings, and
        /// returns null when no card has this Id.
        /// </summary>
        public object CariKonumGuncelle(int Id, string Lat, string Lng)
        {
            var values = GetAll().FirstOrDefault(d => d.Logicalref == Id);
            if (values != null) // Mevcut ise güncelle
            {
                values.Latitute = Lat;
                values.Longitude = Lng;
                Update(values);
                return values;
            }
            return null;
        }

        // Sadece dolu değerleri güncelleyen yardımcı metotlar
        private static void SetIfNotEmpty(string? val, Action<string> set)
        {
            if (!string.IsNullOrWhiteSpace(val)) set(val!);
        }
        /// <summary>
        /// This overload handles nullable value fields such as Active, so only null is skipped.
        /// </summary>
        private static void SetIfNotEmpty<T>(T? val, Action<T> set) where T : struct
        {
            if (val.HasValue) // 0 da bir değerdir (ör. ACTIVE 0: aktif)
                set(val.Value);
        }
    }
}
