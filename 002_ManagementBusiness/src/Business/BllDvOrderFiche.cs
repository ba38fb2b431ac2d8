/*
 * Saves quote fiches with their detail lines through the inherited Repository of DvOrderfiche,
 * then revises, deletes and flags them. TeklifKaydet first derives header totals from the details,
 * inserts one header row and then passes each distinct detail to SiparisDetayEkle, which prices it
 * and inserts one line row. SilVeYenidenEkle picks the next "_R<n>" number for the base fiche
 * number, saves the request under it through TeklifKaydet on a fresh instance, and links the older
 * header to the new one. TumRevizyonlariSil removes a fiche, every fiche sharing its revision
 * code, and their lines. The remaining public methods load one header by Logicalref, set a single
 * field, save it and return it, or return null when nothing matches.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ManagementBusiness.Business
{
    /// <summary>
    /// Data access comes from the Repository base: GetAll with or without a filter, Add, Update and
    /// Delete on DvOrderfiche rows.
    /// </summary>
    public class BllDvOrderFiche : Repository<DvOrderfiche>
    {
        /// <summary>
        /// Guids of detail lines this instance has already inserted. The list lives as long as the
        /// instance, so a second save on the same object skips details whose Guid was already
        /// written. A null Guid is stored as "" and so never matches a later null Guid.
        /// </summary>
        private List<string> eklenenGuidler = new List<string>();

        private string GetFisNo()
        {
            return "";
        }

        /// <summary>
        /// Returns the request with FisBaslik.Logicalref filled when the header is inserted.
        /// Returns null when a fiche with the same number and type already exists, or when any
        /// exception occurs. With an empty detail list nothing is written and the request comes
        /// back unchanged.
        /// </summary>
        public EntDvOrdficheWithDetails TeklifKaydet(EntDvOrdficheWithDetails siparisVeDetay)
        {
            // All stored fiches with the requested number are loaded once; the duplicate test
            // below narrows them by type.
            List<DvOrderfiche> eskiSiparisler = this.GetAll(a => a.Ficheno == siparisVeDetay.FisBaslik.Ficheno).ToList();
            try
            {
                if (siparisVeDetay.FisDetaylar.Count > 0)
                {
                    var siparis = siparisVeDetay.FisBaslik;
                    // Totals are taken from the details before the header is built, so they are
                    // known when the header row is inserted.
                    ToplamBilgileriDv topManager = this.ToplamlariGetir(siparisVeDetay.FisDetaylar);
                    // NetToplam already includes VAT. For example, lines with Linenet 100 and 50
                    // and Vatamnt 20 and 10 give KdvToplam 30, Nettotal 180 and Grosstotal 150.
                    siparis.Nettotal = topManager.NetToplam;
                    siparis.Grosstotal = siparis.Nettotal - topManager.KdvToplam;
                    siparis.Totalvat = topManager.KdvToplam;
                    siparis.Disttotal = topManager.IskontoToplam;

                    // The duplicate test uses the incoming Trcode, before the null, 7 or 8 to 1
                    // mapping applied below.
                    if(eskiSiparisler.Where(a =>
                        a.Ficheno == siparis.Ficheno &&
                          a.Trcode == siparis.Trcode
                        ).ToList().Count<1)
                    {
                        var fiche = new DvOrderfiche();
                        fiche.Clientref = siparis.Clientref;
                        // A missing Trcode, 7 or 8 is stored as 1; any other code is kept.
                        fiche.Trcode = !siparis.Trcode.HasValue || siparis.Trcode == 7 || siparis.Trcode == 8 ? short.Parse("1") : siparis.Trcode;
                        fiche.Ficheno = siparis.Ficheno != null ? siparis.Ficheno : "";

                        // An empty number is replaced by the first 16 hex characters of a new
                        // GUID. This is the same 16-character length that SilVeYenidenEkle keeps
                        // revision numbers within.
                        if(fiche.Ficheno.Length <=0)
                            fiche.Ficheno = Guid.NewGuid().ToString().Replace("-","").Substring(0,16);

                        // With no date on the request, the current time becomes the fiche date,
                        // and every line copies it.
                        var saat = siparis.Date != null ? siparis.Date.Value : DateTime.Now;
                        var sec = saat.Second;
                        var mnt = saat.Minute;
                        var hr = saat.Hour;
                        fiche.Date = saat;
                        fiche.Docode = siparis.Docode != null ? siparis.Docode : "";
                        // Unlike the other text fields, a missing special code defaults to "Dav"
                        // rather than "".
                        fiche.Specode = siparis.Specode != null ? siparis.Specode : "Dav";
                        fiche.Cyphcode = siparis.Cyphcode != null ? siparis.Cyphcode : "";
                        fiche.Paymentref = siparis.Paymentref != null ? siparis.Paymentref.Value : 0;
                        fiche.Clientref = siparis.Clientref;
                        fiche.Sourceindex = siparis.Sourceindex != null ? siparis.Sourceindex.Value : (short)0;
                        fiche.Totalvat = siparis.Totalvat;
                        fiche.Grosstotal = siparis.Grosstotal;
                        fiche.Nettotal = siparis.Nettotal;
                        fiche.Disttotal = siparis.Disttotal;
                        fiche.Genexp1 = siparis.Genexp1;
                        fiche.Genexp2 = siparis.Genexp2 != null ? siparis.Genexp2 : "";
                        fiche.Genexp3 = siparis.Genexp3 != null ? siparis.Genexp3 : "";
                        fiche.Genexp4 = siparis.Genexp4 != null ? siparis.Genexp4 : "";
                        fiche.Genexp5 = "";
                        fiche.Department = 0;
                        if (siparis.Department != null)
                            fiche.Department = siparis.Department;
                        fiche.Status = 0;
                        fiche.Salesmanref = siparis.Salesmanref != null ? siparis.Salesmanref : 0;
                        fiche.Factorynr = 0;
                        if (siparis.Factorynr != null)
                            fiche.Factorynr = siparis.Factorynr;
                        fiche.Trcurr = siparis.Trcurr == null ? 0 : siparis.Trcurr;
                        // Without an explicit Trnet, the VAT-inclusive Nettotal computed above is
                        // used.
                        fiche.Trnet = siparis.Trnet == null ? siparis.Nettotal : siparis.Trnet;
                        fiche.Paymentref = siparis.Paymentref != null ? siparis.Paymentref.Value : 0;
                        fiche.Projectref = siparis.Projectref != null ? siparis.Projectref.Value : 0;
                        fiche.Guid = Guid.NewGuid().ToString();
                        fiche.Status = 0;
                        fiche.Cltype = siparis.Cltype;
                        fiche.Crmstatus = siparis.Crmstatus != null ? siparis.Crmstatus : 0;
                        fiche.Revision = siparis.Revision != null ? siparis.Revision : 0;
                        fiche.Revisionref = siparis.Revisionref != null ? siparis.Revisionref : 0;
                        fiche.Revisioncode = siparis.Revisioncode != null ? siparis.Revisioncode : "";
                        fiche.Revisiontext = siparis.Revisiontext != null ? siparis.Revisiontext : "";
                        fiche.Senderp = siparis.Senderp != null ? siparis.Senderp : 0;

                        // A positive return from Add counts as success. The fiche's Logicalref is
                        // then copied into the request header, which is what callers and
                        // SilVeYenidenEkle check.
                        if (this.Add(fiche) > 0)
                        {
                            siparisVeDetay.FisBaslik.Logicalref = fiche.Logicalref;

                            if (fiche.Status == 0)
                                this.Update(fiche);

                            short lineNumProp = 0;
                            var affectRiskProp = (short)0;
                            var detaylarGuid = siparisVeDetay.FisDetaylar.Distinct().ToList();

                            // These defaults are applied after the insert, so they change the
                            // request and the in-memory fiche but not the stored header. The
                            // Salesmanref default of 0 is what each line copies.
                            if (!siparis.Clientref.HasValue)
                            {
                                siparis.Clientref = -1;
                            }

                            if (!fiche.Salesmanref.HasValue)
                            {
                                fiche.Salesmanref = 0;
                            }

                            if (!siparis.Status.HasValue)
                            {
                                siparis.Status = 0;
                            }

                            // Line numbers count from 1 in the order of the distinct details.
                            foreach (var detay in detaylarGuid)
                            {
                                lineNumProp += 1;
                                var SatirTipi = (short)0;
                                // A negative stock reference marks the line as type 4, and the
                                // sign is flipped so the positive reference is stored. For
                                // example, -250 gives type 4 with Stockref 250.
                                if (detay.Stockref < 0)
                                {
                                    SatirTipi = 4;
                                    detay.Stockref = detay.Stockref * -1;
                                }
                                // Linetype 5 forces type 0 even after a negative reference was
                                // flipped. For example, Stockref -7 with Linetype 5 becomes
                                // Stockref 7, type 0.
                                if (detay.Linetype != null)
                                {
                                    if (detay.Linetype.Value == 5)
                                        SatirTipi = 0;
                                }

                                SiparisDetayEkle(
                                    detay,
                                    SatirTipi,
                                    fiche,
                                    0,
                                    lineNumProp,
                                    affectRiskProp);
                            }
                        }
                    }
                    else
                        return null; // aynı numara ve türde teklif var: kaydedilmedi
                }
            }
            catch (Exception ex1)
            {

                // Logging runs in its own try so that a failure while writing the log cannot
                // escape; the method still returns null.
                try
                {

                    var hataMesaji = ex1.Message;
                    if (ex1.InnerException != null)
                        hataMesaji = ex1.Message + " - " + ex1.InnerException.Message;


                    var hataSatiri = new StackTrace(ex1, true).GetFrame(0).GetFileLineNumber();
                    // The log folder is created when missing.
                    System.IO.DirectoryInfo diHataKodlari = new System.IO.DirectoryInfo(@"c:\Cytebex\HataKodlari");
                    if (!diHataKodlari.Exists)
                    {
                        diHataKodlari.Create();
                    }
                    // The whole exception is serialized to indented JSON. FileMode.Create
                    // truncates the file, so only the latest failure is kept.
                    string json = JsonConvert.SerializeObject(ex1, Formatting.Indented);

                    StreamWriter writer = new StreamWriter(new FileStream(@"c:\Cytebex\HataKodlari\ExSiparisDetay", FileMode.Create, FileAccess.Write));
                    writer.Write(json);
                    writer.Close();


                }
                catch
                {

                }
                return null;

            }

            return siparisVeDetay;
        }

        /// <summary>
        /// Builds and inserts one line for the header and returns the line's Logicalref, or -1 when
        /// this instance already inserted a detail with the same Guid.
        /// </summary>
        private int SiparisDetayEkle(
            LsSiparisDetayDv detay, 
            short satirTipi, 
            DvOrderfiche siparisBaslik, 
            int parentSatirID, 
            short lineNumber, 
            short affectRisk )
        {
            var eklenendetaylarRowId = eklenenGuidler.Where(a=>a==detay.Guid).ToList();
            if (eklenendetaylarRowId.Count < 1)
            {

                // Null discounts, amount and price are defaulted so the double casts below never
                // meet a null. A missing amount becomes 1 and a missing price 0.
                if (detay.Discount1 == null)
                    detay.Discount1 = 0;
                if (detay.Discount2 == null)
                    detay.Discount2 = 0;
                if (detay.Discount3 == null)
                    detay.Discount3 = 0;
                if (detay.Amount == null)
                    detay.Amount = 1;
                if (detay.Price == null)
                    detay.Price = 0;

                DvOrderficheline siparisDetay = new DvOrderficheline();
                var saat = siparisBaslik.Date != null ? siparisBaslik.Date.Value : DateTime.Now;
                var sec = saat.Second;
                var mnt = saat.Minute;
                var hr = saat.Hour;
                // The line takes its header reference, number, client, type and date from the
                // already inserted header.
                siparisDetay.Ficheref = siparisBaslik.Logicalref;
                siparisDetay.Ficheno = siparisBaslik.Ficheno;
                siparisDetay.Stockref = detay.Stockref;
                siparisDetay.Clientref = siparisBaslik.Clientref != null ? siparisBaslik.Clientref.Value : 0;
                siparisDetay.Linetype = satirTipi;
                siparisDetay.Trcode = siparisBaslik.Trcode;
                siparisDetay.Date = siparisBaslik.Date;
                siparisDetay.Specode = detay.Specode != null ? detay.Specode : "";
                // A missing exchange rate defaults to 1.
                siparisDetay.Trrate = detay.Trrate != null ? detay.Trrate : 1;
                siparisDetay.Disc1 = detay.Discount1;
                siparisDetay.Disc2 = detay.Discount2;
                siparisDetay.Disc3 = detay.Discount3;
                siparisDetay.Iocode = 0;
                siparisDetay.Stfichelnno = detay.Stfichelnno != null ? detay.Stfichelnno : (short)1;
                siparisDetay.Currency = detay.Currency;
                siparisDetay.Pricenet = detay.Pricenet;
                siparisDetay.DiscountTotal = detay.DiscountTotal;
                siparisDetay.Stfichelnno = detay.Stfichelnno != null ? detay.Stfichelnno : (short)1;
                // A missing net price defaults to 1.
                siparisDetay.Pricenet = detay.Pricenet != null ? detay.Pricenet : 1;
                siparisDetay.Linenet = siparisDetay.Price.GetValueOrDefault() * siparisDetay.Amount.GetValueOrDefault() - siparisDetay.Discount.GetValueOrDefault();
                siparisDetay.Vatamnt = siparisDetay.Vatmatrah * (detay.Vat / 100);

                // Types 0, 1 and 4 are priced lines: each discount applies to what remains after
                // the previous ones.
                if (satirTipi==0 || satirTipi ==4 || satirTipi == 1)
                {
                    if (detay.Discount1 == null)
                        detay.Discount1 = 0;
                    if (detay.Discount2 == null)
                        detay.Discount2 = 0;
                    if (detay.Discount3 == null)
                        detay.Discount3 = 0;

                    // Example: Amount 2 and Price 50 give 100. Discount1 10% gives 10, Discount2
                    // 5% of 90 gives 4.5, and Discount3 0 gives 0, so Total is 100 and
                    // DiscountTotal is 14.5.
                    var discount1 = (((double)detay.Amount * (double)detay.Price) * ((double)detay.Discount1 / 100));
                    var discount2 = (((double)detay.Amount * (double)detay.Price) - discount1) * ((double)detay.Discount2 / 100);
                    var discount3 = ((((double)detay.Amount * (double)detay.Price) - discount1) - discount2) * ((double)detay.Discount3 / 100);
                    var kdv = (((((((double)detay.Amount * (double)detay.Price) - discount1) - discount2) - discount3)) * (double)detay.Vat) / 100;
                    siparisDetay.Total = (double)detay.Amount * (double)detay.Price;
                    // A nonzero DiscountTotal supplied with the detail takes precedence over the
                    // computed cascade.
                    if (siparisDetay.DiscountTotal.GetValueOrDefault() == 0)
                        siparisDetay.DiscountTotal = discount1 + discount2 + discount3;
                    siparisDetay.Amount = detay.Amount;
                    siparisDetay.Price = detay.Price;
                    siparisDetay.Vat = detay.Vat;
                }
                else
                {
                    siparisDetay.Total = ((double)detay.Amount * (double)detay.Price) * ((double)detay.Discount1 / 100);
                    siparisDetay.Amount = 0;
                    siparisDetay.Price = 0;
                    siparisDetay.Vatmatrah = 0;
                    siparisDetay.Linenet = siparisDetay.Linenet;
                    siparisDetay.Discount = (siparisDetay.Total - siparisDetay.Linenet) / siparisDetay.Total * 100;
                }

                siparisDetay.Lineexp = detay.Lineexp;
                siparisDetay.Uomref = detay.Uomref;
                siparisDetay.Usref = detay.Usref;
                siparisDetay.Uinfo1 = detay.Uinfo1;
                siparisDetay.Uinfo2 = detay.Uinfo2;
                siparisDetay.Vatinc = detay.Vatinc != null ? detay.Vatinc : (short)0;
                siparisDetay.Sourceindex = siparisBaslik.Sourceindex != null ? siparisBaslik.Sourceindex : (short)0;
                siparisDetay.Salesmanref = siparisBaslik.Salesmanref;
                // The line gets its own new Guid; the dedupe list records the detail's Guid, not
                // this one.
                siparisDetay.Guid = Guid.NewGuid().ToString();
                siparisDetay.Outcost = 0;
                // The final net is price times amount minus the discount total; in the example
                // above this is 100 - 14.5 = 85.5.
                siparisDetay.Linenet = siparisDetay.Price.GetValueOrDefault() * siparisDetay.Amount.GetValueOrDefault() - siparisDetay.DiscountTotal.GetValueOrDefault();
                // Discount is stored as a percentage of Total: (100 - 85.5) / 100 * 100 = 14.5. A
                // zero Total gives 0 instead of a division by zero.
                siparisDetay.Discount = siparisDetay.Total != 0 ? ((siparisDetay.Total - siparisDetay.Linenet) / siparisDetay.Total)*100 : 0;
                // The VAT base is the net amount, and the VAT amount is derived from it using the
                // detail's Vat rate.
                siparisDetay.Vatmatrah = siparisDetay.Linenet;
                siparisDetay.Vatamnt = siparisDetay.Vatmatrah * (detay.Vat / 100);

                siparisDetay.Factorynr = 0;
                if (detay.Factorynr != null)
                {
                    siparisDetay.Factorynr = detay.Factorynr;
                }

                // Each line is inserted through its own line repository instance.
                BllDvOrderFicheLine DvFicheLine = new BllDvOrderFicheLine();
                DvFicheLine.Add(siparisDetay);


                // The Guid is recorded only after Add returns, so a line whose insert throws is
                // not marked as written.
                eklenenGuidler.Add(detay.Guid??"");
                
                return siparisDetay.Logicalref;

            }
            return -1;

        }

        /// <summary>
        /// Sums the per-line VAT, net and discount values exactly as supplied on the details; a
        /// null value counts as 0. Missing Amount, Price and Vat are defaulted through a
        /// DvOrderficheline cast of each detail, with 20 used as the default VAT rate.
        /// </summary>
        private ToplamBilgileriDv ToplamlariGetir(List<LsSiparisDetayDv> detaylar)
        {
            var manager = new ToplamBilgileriDv();

            foreach (var item in detaylar)
            {
                var model = (DvOrderficheline)item;
                if (model.Amount == null)
                {
                    model.Amount = 1;
                }

                if (model.Price == null)
                {
                    model.Price = 0;
                }

                if (model.Vat == null)
                {
                    model.Vat = 20;
                }
            }

            manager.KdvToplam = detaylar.Select(a => a.Vatamnt.GetValueOrDefault()).Sum();
            // NetToplam is the sum of line nets plus total VAT, and IndirimliToplam is set to the
            // same value.
            manager.NetToplam = detaylar.Select(a => a.Linenet.GetValueOrDefault()).Sum() + manager.KdvToplam;
            manager.IskontoToplam = detaylar.Select(a => a.DiscountTotal.GetValueOrDefault()).Sum();
            manager.IndirimliToplam = manager.NetToplam;
            manager.ToplamSatir = detaylar.Count;

            return manager;
        }

        public List<EntSiparisView> SiparisListele()
        {
            return new List<EntSiparisView>();
        }

        /// <summary>
        /// Saves the request as the next revision of its base number and marks the previous header
        /// as revised; nothing is deleted. Returns an anonymous object holding Status with either
        /// Data or Msg.
        /// </summary>
        public object SilVeYenidenEkle(EntDvOrdficheWithDetails siparisVeDetay)
        {

            try
            {
                // Önce eskiDvOrderFiche kaydını bul
                var baslik = siparisVeDetay.FisBaslik;
                DvOrderfiche eskiDvOrderFiche = null;
                // The previous header is looked up only for a positive Logicalref; a new request
                // has no prior record to mark.
                if (baslik.Logicalref > 0)
                {
                    eskiDvOrderFiche = new BllDvOrderFiche().GetAll(x => x.Logicalref == baslik.Logicalref).FirstOrDefault();
                }

                // 1. Ana Ficheno'yu çıkar
                string yeniFicheno = baslik.Ficheno?.Trim() ?? "";
                string anaFicheno = yeniFicheno;

                // Ana ficheno'yu çıkar (örn: S01#########_R1 -> S01#########)
                if (yeniFicheno.Contains("_R"))
                {
                    // The suffix is stripped only when the number splits into exactly two parts
                    // with a numeric tail. "ABC_R2" becomes "ABC", while "ABC_Rx" stays as it is.
                    var parts = yeniFicheno.Split(new[] { "_R" }, StringSplitOptions.None);
                    if (parts.Length == 2 && int.TryParse(parts[1], out _))
                    {
                        anaFicheno = parts[0];
                    }
                }

                // 2. Bu ana ficheno’ya ait mevcut revizyonları tara
                var mevcutlar = new BllDvOrderFiche()
                    .GetAll(x => x.Ficheno.StartsWith(anaFicheno + "_R"))
                    .Select(x => x.Ficheno)
                    .ToList();

                // Takes the highest numeric suffix among stored numbers that start with the base
                // plus "_R". For example, ABC_R1 and ABC_R3 give 3, so the new number is ABC_R4. A
                // base without any suffix is not counted, so the first revision is _R1.
                int maxRevizyon = 0;
                foreach (var f in mevcutlar)
                {
                    var parts = f.Split(new[] { "_R" }, StringSplitOptions.None);
                    if (parts.Length == 2 && int.TryParse(parts[1], out int num))
                    {
                        if (num > maxRevizyon)
                            maxRevizyon = num;
                    }
                }

                // 3. Yeni revizyon numarası
                int yeniRevizyonNo = maxRevizyon + 1;
                string yeniFicheNoStr = $"{anaFicheno}_R{yeniRevizyonNo}";
                // Over 16 characters, the base is cut so the suffix still fits. For example, a
                // 16-character base with "_R4" keeps its first 13 characters.
                if (yeniFicheNoStr.Length > 16)
                {
                    // 16 karakteri aşarsa ana numarayı kısalt, revizyon eki kalsın
                    yeniFicheNoStr = anaFicheno.Substring(0, 16 - $"_R{yeniRevizyonNo}".Length) + $"_R{yeniRevizyonNo}";
                }

                // The request itself now carries the revision number that TeklifKaydet checks and
                // stores.
                siparisVeDetay.FisBaslik.Ficheno = yeniFicheNoStr;

                // A fresh instance starts with an empty dedupe list, so every detail line gets
                // written.
                var bll = new BllDvOrderFiche();
                var result = bll.TeklifKaydet(siparisVeDetay);

                // A null result covers both an existing fiche with the same number and type and a
                // failed save.
                if (result == null || result.FisBaslik?.Logicalref <= 0)
                {
                    return new
                    {
                        Status = false,
                        Msg = "Yeni teklif kaydedilemedi ya da Logicalref oluşmadı."
                    };
                }

                // **Eski kaydı güncelle:** Durum 1: Revize edildi
                if (eskiDvOrderFiche != null)
                {
                    // The old header points to the new row, and it takes the new header's revision
                    // code. All revisions therefore share one code, which is what
                    // TumRevizyonlariSil relies on.
                    eskiDvOrderFiche.Revisionref = result.FisBaslik.Logicalref; // yeni revizyon kaydının id'si
                    eskiDvOrderFiche.Revision = 1;                         // 1: Revize edildi
                    eskiDvOrderFiche.Revisioncode = result.FisBaslik.Revisioncode;
                    bll.Update(eskiDvOrderFiche);
                }

                return new
                {
                    Status = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Exceptions are reported in the returned message instead of being thrown.
                return new
                {
                    Status = false,
                    Msg = "Sunucu hatası: " + ex.Message
                };
            }
        }
        /// <summary>
        /// Deletes a fiche, every fiche with the same non-empty revision code, and all of their
        /// lines. Returns an anonymous status object.
        /// </summary>
        public object TumRevizyonlariSil(int logicalref)
        {
            try
            {
                var fis = GetAll(x => x.Logicalref == logicalref).FirstOrDefault();
                if (fis == null)
                {
                    return new
                    {
                        Status = false,
                        Msg = "Fiş bulunamadı."
                    };
                }
                var revisionCode = fis.Revisioncode;
                // Fişin kendisini ve (boş değilse) aynı revize koduna sahip tüm fiş kayıtlarını bul
                var ayniRevizeliFisler = GetAll(x => x.Logicalref == logicalref || (!string.IsNullOrEmpty(revisionCode) && x.Revisioncode == revisionCode)).ToList();

                var fisLineBll = new BllDvOrderFicheLine();
                foreach (var f in ayniRevizeliFisler)
                {
                    // Alt detaylar silinsin
                    var detaylar = fisLineBll.GetAll(x => x.Ficheref == f.Logicalref).ToList();
                    foreach (var d in detaylar)
                    {
                        fisLineBll.Delete(d);
                    }
                    // Fiş silinsin
                    Delete(f);
                }
                // The count includes the fiche itself; for example, a fiche with two other
                // revisions reports 3.
                return new
                {
                    Status = true,
                    Msg = $"{ayniRevizeliFisler.Count} adet revizyonlu fiş ve detayları silindi."
                };
            }
            catch (Exception ex)
            {
                return new
                {
                    Status = false,
                    Msg = "Sunucu hatası: " + ex.Message
                };
            }
        }
        /// <summary>
        /// Sets Status, which may be null, on the matching header and saves it. Returns the entity,
        /// or null when no header matches.
        /// </summary>
        public object UpdateStatus(int logicalref, short? newStatus)
        {
            var item = this.GetAll().FirstOrDefault(x => x.Logicalref == logicalref);
            if (item != null)
            {
                item.Status = newStatus;
                this.Update(item);
                return item;
            }
            return null;
        }
        /// <summary>
        /// Sets Crmstatus on the matching header and saves it. Returns the entity, or null when no
        /// header matches.
        /// </summary>
        public object TeklifDurumDegistir(int Id, int durum)
        {
            var liste = this.GetAll();
            var siparisItem = liste.FirstOrDefault(d => d.Logicalref == Id);

            if (siparisItem != null)
            {
                siparisItem.Crmstatus = durum;
                this.Update(siparisItem);  // Değişiklikleri kaydet
                return siparisItem;
            }
            return null; // Eğer kayıt bulunamazsa null döndür
        }
        /// <summary>
        /// Sets Senderp to 1 on the matching header. Returns the updated entity, or null when
        /// nothing matches.
        /// </summary>
        public object TeklifSendErp(int logicalref)
        {
            var item = this.GetAll().FirstOrDefault(x => x.Logicalref == logicalref);
            if (item != null)
            {
                item.Senderp = 1;
                this.Update(item);
                return item;
            }
            return null;
        }
        /// <summary>
        /// Sets Archive to 1 on the matching header. Returns the updated entity, or null when
        /// nothing matches.
        /// </summary>
        public object TeklifArchive(int logicalref)
        {
            var item = this.GetAll().FirstOrDefault(x => x.Logicalref == logicalref);
            if (item != null)
            {
                item.Archive = 1;
                this.Update(item);
                return item;
            }
            return null;
        }
    }
}
