/*
 * Business operations for DvPtCustomer records on the generic Repository: insert-or-update, a
 * partial merge update, filtered listing, status change and delete. Lookups go through the
 * inherited GetAll, and writes go through Update, Add and Delete, so the methods share no state
 * and need no call order. Where both are used to find a record, Placeid is tried before
 * Logicalref.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ManagementBusiness.Business
{
    public class BllDvPtCustomer : Repository<DvPtCustomer>
    {
        /// <summary>
        /// A record that already holds the same non-blank Placeid is returned untouched, so a
        /// repeat call never overwrites it. Otherwise a positive Logicalref updates, zero or below
        /// inserts, and the input object is returned.
        /// </summary>
        public object EkleGuncelle(DvPtCustomer detay)
        {
            // Eğer Placeid varsa, önce onunla kontrol et
            if (!string.IsNullOrWhiteSpace(detay.Placeid))
            {
                var mevcutPlaceIdli = GetAll().FirstOrDefault(x => x.Placeid == detay.Placeid);
                if (mevcutPlaceIdli != null)
                {
                    return mevcutPlaceIdli;
                }
            }

            // Placeid ile bulunamadıysa Logicalref'e göre kontrol et
            if (detay.Logicalref > 0)
            {
                Update(detay);
            }
            else
            {
                Add(detay);
            }

            return detay;
        }
        /// <summary>
        /// Returns null when the input is null or no record matches by Placeid or by Logicalref;
        /// otherwise the merged stored record is saved and returned.
        /// </summary>
        public object GuncellePlaceId(DvPtCustomer guncelVeri)
        {
            if (guncelVeri == null) return null;

            DvPtCustomer mevcutCari = null;

            // Önce Placeid ile dene
            if (!string.IsNullOrWhiteSpace(guncelVeri.Placeid))
            {
                mevcutCari = GetAll().FirstOrDefault(x => x.Placeid == guncelVeri.Placeid);
            }

            // Eğer Placeid ile bulunamadıysa Logicalref ile dene
            if (mevcutCari == null && guncelVeri.Logicalref > 0)
            {
                mevcutCari = GetAll().FirstOrDefault(x => x.Logicalref == guncelVeri.Logicalref);
            }

            // Hâlâ bulunamadıysa null döndür
            if (mevcutCari == null) return null;

            // Sadece boş olmayan (null ve whitespace değil) alanları güncelle
            var properties = typeof(DvPtCustomer).GetProperties();
            // Every public property except Logicalref is copied when non-null, and strings only
            // when not blank, so a blank Definition keeps the stored one. Non-nullable value types
            // are never null, so their values, including 0 or false, always overwrite.
            foreach (var prop in properties)
            {
                // Sabit kalması gereken Logicalref alanını atla
                if (prop.Name.Equals("Logicalref", StringComparison.OrdinalIgnoreCase))
                    continue;

                var yeniDeger = prop.GetValue(guncelVeri);
                if (yeniDeger != null)
                {
                    // Eğer string tipi ise, boş olup olmadığına bak
                    if (prop.PropertyType == typeof(string))
                    {
                        if (!string.IsNullOrWhiteSpace((string)yeniDeger))
                        {
                            prop.SetValue(mevcutCari, yeniDeger);
                        }
                    }
                    else
                    {
                        // Diğer tipler için (int, bool, vs.) direkt değeri ata
                        prop.SetValue(mevcutCari, yeniDeger);
                    }
                }
            }

            Update(mevcutCari);
            return mevcutCari;
        }

        /// <summary>
        /// Blank filters are ignored and the others must all match as lowercase substrings, with
        /// null fields read as empty. aranan is tried against Code, Definition, Addr1, Emailaddr
        /// and Telnr1, so "abc" matches a Code of "XABCX".
        /// </summary>
        public List<DvPtCustomer> CustomerListele(string aranan, string sector, string ozelkod, string yetkikodu)
        {
            aranan = aranan?.ToLower();
            sector = sector?.ToLower();
            ozelkod = ozelkod?.ToLower();
            yetkikodu = yetkikodu?.ToLower();
            return GetAll(a =>
            (string.IsNullOrEmpty(aranan) || ((a.Code ?? "").ToLower().Contains(aranan) || (a.Definition ?? "").ToLower().Contains(aranan) || (a.Addr1 ?? "").ToLower().Contains(aranan) || (a.Emailaddr ?? "").ToLower().Contains(aranan) || (a.Telnr1 ?? "").ToLower().Contains(aranan)))
            && (string.IsNullOrEmpty(sector) || (a.Sector ?? "").ToLower().Contains(sector))
            && (string.IsNullOrEmpty(ozelkod) || (a.Specode ?? "").ToLower().Contains(ozelkod))
            && (string.IsNullOrEmpty(yetkikodu) || (a.Cyphcode ?? "").ToLower().Contains(yetkikodu))
        );
        }
        /// <summary>
        /// Finds the record by Logicalref, sets Status to durum and saves it, returning the record,
        /// or null when none matches.
        /// </summary>
        public object StatusKapat(int Id, int durum)
        {
            var kayit = GetAll().FirstOrDefault(d => d.Logicalref == Id);
            if (kayit != null)
            {
                kayit.Status = durum;
                Update(kayit);
                return kayit;
            }
            return null;
        }
        /// <summary>
        /// Returns the deleted record, or null when no Logicalref matched and nothing was removed.
        /// </summary>
        public object CustomerSil(int logicalref)
        {
            var kayit = GetAll().FirstOrDefault(d => d.Logicalref == logicalref);
            if (kayit != null)
            {
                Delete(kayit);
                return kayit;
            }
            return null;
        }
    }
}
