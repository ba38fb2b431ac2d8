/*
 * Searches the elevator list with one free-text term over account name, registry number, address,
 * contact name and phone. A set of optional field filters narrows the result, and a 10000-row cap
 * applies unless all rows are requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
namespace ManagementBusiness.Business.Views
{
    public class BllValvonixAsansor : Repository<ValvonixAsansorler>
    {
        /// <summary>
        /// Numeric filters are off only when negative. durakSayisi and asansorTipi have no default,
        /// so a caller must pass -1 to skip them, since 0 filters for zero. bakimAylari and cariAdi
        /// match as substrings of BakimAylari and Definition without lowering, while sicilNo and
        /// adres need exact equality. adres is compared with AsansorAdresi, whereas the text term
        /// searches Addr.
        /// </summary>
        public List<ValvonixAsansorler> Listele(string aranan, string sicilNo, string adres,string bakimAylari, string cariAdi,string ozelKodu4, string ozelKodu5,string sehir,int asansorTipi, int durakSayisi, bool tumunuGetir = false, int bakimElemani = -1, int arizaElemani = -1, int bolgeId = -1)
        { 
            aranan = aranan?.ToLower();
            var liste = GetAll(a =>
            (string.IsNullOrEmpty(aranan) || (a.Definition ?? "").ToLower().Contains(aranan) ||
            (a.SicilNo ?? "").ToLower().Contains(aranan) || (a.Addr ?? "").ToLower().Contains(aranan) || (a.AdSoyad ?? "").ToLower().Contains(aranan)
            || (a.Telefon ?? "").ToLower().Contains(aranan)
            )
            && (string.IsNullOrEmpty(sicilNo) || a.SicilNo == sicilNo) // sicil no 
            && (string.IsNullOrEmpty(adres) || a.AsansorAdresi == adres) // adres 
            && (string.IsNullOrEmpty(bakimAylari) || (a.BakimAylari ?? "").Contains(bakimAylari)) // bakım ayları 
            && (string.IsNullOrEmpty(cariAdi) || (a.Definition ?? "").Contains(cariAdi)) // cari ünvanı 
            && (durakSayisi >= 0 ? a.DurakSayisi == durakSayisi : true) // durak sayısı  
            && (asansorTipi >= 0 ? a.AsansorTipi == asansorTipi : true) // asansör tipi 
            && (bakimElemani >= 0 ? a.BakimPersonelId == bakimElemani : true) // bakım elemanı 
            && (arizaElemani >= 0 ? a.ArizaPersonelId == arizaElemani : true) // ariza elemanı
            && (bolgeId >= 0 ? a.BolgeId == bolgeId : true) // bolge kodu 
            ).ToList();
            
            // The 10000 cap is applied after ToList, so every matching row is loaded first.
            if (!tumunuGetir)
            {
                liste = liste.Take(10000).ToList(); // 10000 taneden fazlasını gösterme
            }
            return liste;
        }
    }
}
