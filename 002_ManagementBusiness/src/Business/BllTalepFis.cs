/*
 * Reads, filters and creates demand fiches with their lines on top of the generic repository. The
 * header class adds a status update, a year-scoped search that fills in warehouse names, and an
 * insert that builds one LgDemandfiche from an order header plus one LgDemandline per order
 * detail. The insert writes the header before its lines, so each line can take the header's
 * Logicalref. Lines are written through BllTalepFisHareket, a repository that adds nothing of its
 * own.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ManagementBusiness.Business
{
    /// <summary>
    /// Repository over LgDemandfiche headers, adding lookups and an insert for a header with its
    /// lines.
    /// </summary>
    public class BllTalepFis : Repository<LgDemandfiche>
    {
        /// <summary>
        /// Returns the updated fiche, or null when no fiche has that Logicalref. A null newStatus
        /// is written as null, not skipped.
        /// </summary>
        public object UpdateStatus(int logicalref, short? newStatus)
        {
            // Looks the record up in the GetAll() result rather than by key.
            var fis = this.GetAll().FirstOrDefault(x => x.Logicalref == logicalref);
            if (fis != null)
            {
                fis.Status = newStatus;
                Update(fis);
                return fis;
            }
            return null;
        }

        /// <summary>
        /// Returns fiches whose Ficheno contains aranan, ignoring case, and whose Date lies in the
        /// range. Each result carries DepoAdi resolved from its Sourceindex.
        /// </summary>
        public List<LgDemandfiche> Listele(string aranan, DateTime? tarih1 = null, DateTime? tarih2 = null)
        {
            // A null search term becomes empty, which the filter treats as "match every fiche
            // number".
            aranan ??= string.Empty;

            // Missing bounds default to the current calendar year, from 1 January 00:00:00 to 31
            // December 23:59:59. Either bound can be given on its own.
            tarih1 ??= new DateTime(DateTime.Now.Year, 1, 1);
            tarih2 ??= new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);

            using (var context = new LogoContext())
            {
                // LogoContext.firmaNo is a string; a non-numeric value makes int.Parse throw
                // before any query runs.
                int firmNo = int.Parse(LogoContext.firmaNo);

                // Warehouse number to name map for this firm only. ToDictionary throws if two
                // warehouses share a Nr.
                var depoAdlari = context.LCapiWhouse
                    .Where(w => w.Firmnr == firmNo)
                    .ToDictionary(w => w.Nr, w => w.Name);

                // A null Ficheno is compared as an empty string, so it only matches an empty
                // search.
                var liste = context.LgDemandfiches
                    .Where(a =>
                        (string.IsNullOrEmpty(aranan) || (a.Ficheno ?? "").ToLower().Contains(aranan.ToLower())) &&
                        a.Date >= tarih1 && a.Date <= tarih2)
                    .ToList();

                // A fiche with no Sourceindex, or one with no matching warehouse, gets a null
                // DepoAdi.
                foreach (var fis in liste)
                {
                    if (fis.Sourceindex.HasValue && depoAdlari.TryGetValue(fis.Sourceindex.Value, out var depoAdi))
                        fis.DepoAdi = depoAdi;
                    else
                        fis.DepoAdi = null;
                }
                return liste;
            }
        }

        /// <summary>
        /// Returns the input object unchanged, not the created entities. Header fields not taken
        /// from FisBaslik are fixed values, for example Specode "DAV" and Status 0.
        /// </summary>
        public EntOrdficheWithDetails TalepFisiEkle(EntOrdficheWithDetails siparisVeDetay)
        {
            var siparisFisi = siparisVeDetay.FisBaslik;
            var siparisDetaylari = siparisVeDetay.FisDetaylar;

            // The fiche with the highest Logicalref supplies the numbering base. With no fiches,
            // an empty record gives an empty number.
            var sonFis = GetAll().OrderByDescending(a => a.Logicalref).FirstOrDefault() ?? new LgDemandfiche();

            string prefix = "";
            string lastFicheNo = sonFis.Ficheno ?? "";

            // Removes every run of digits and joins what is left. For "TLP00000041" the split
            // gives "TLP" and "", so the prefix is "TLP".
            prefix = string.Join("", System.Text.RegularExpressions.Regex.Split(lastFicheNo, @"\d+"));
            // Parses what follows the prefix's length. "TLP00000041" yields 41. An empty number,
            // or one with digits between letters (for example "A1B2": prefix "AB", remainder
            // "B2"), fails to parse and counts as 0.
            int sayi = int.TryParse(lastFicheNo.Substring(prefix.Length), out var parsed) ? parsed : 0;
            // Pads to eight digits: 41 becomes "TLP00000042", and an empty previous number becomes
            // "00000001".
            string yeniFicheNo = prefix + (sayi + 1).ToString("D8");

            // A Ficheno supplied on the order header takes precedence over the generated number.
            // Date and Time both come from the same header date, or from the current time.
            var talepFisi = new LgDemandfiche
            {
                Ficheno = siparisFisi.Ficheno ?? yeniFicheNo,
                Date = siparisFisi.Date ?? DateTime.Now, 
                Time = Ortak.ZamanGetir(siparisFisi.Date ?? DateTime.Now),
                Docode = siparisFisi.Docode ?? "", 
                Status = 0,                             
                Specode = "DAV",                        
                Cyphcode = "",                          
                Sourceindex = siparisFisi.Sourceindex ?? 0, 
                Branch = 0,                             
                Department = 0,                         
                Factorynr = 0,                         
                Siteid = 0,                             
                Recstatus = 0,                          
                Orglogicref = 0,                        
                Wfstatus = 0,                           
                CapiblockCreatedby = 1,                 
                CapiblockCreadeddate = DateTime.Now,   
                CapiblockCreatedhour = short.Parse(DateTime.Now.Hour.ToString()),
                CapiblockCreatedmin = short.Parse(DateTime.Now.Minute.ToString()),
                CapiblockCreatedsec = short.Parse(DateTime.Now.Second.ToString()),
                CapiblockModifiedby = 0,              
                CapiblockModifiedhour = 0,             
                CapiblockModifiedmin = 0,              
                CapiblockModifiedsec = 0,              
                Demandtype = 0,                        
                Demandref = 0,                         
                Printcnt = 0,                        
                Userno = 0,                             
                Wflowcrdref = 0,                        
                Projectref = 0,                         
                Perref = 0,                             
                Guid = Guid.NewGuid().ToString().ToUpper(),    
                Notifycrdref = 0,
            };
            // Must run before the loop below, because every line copies talepFisi.Logicalref as
            // its Demandficheref.
            new BllTalepFis().Add(talepFisi);

            // Each detail becomes one line. Missing quantities, units and references default to 0,
            // and a missing Lineno defaults to 1.
            foreach (var detay in siparisDetaylari)
            {
                // Procuredate, Fichedate, Sourceindex, Branch, Department, Factorynr and
                // Projectref are copied from the saved header. Clientref comes from the order
                // header, not from the detail.
                var talepHareket = new LgDemandline
                {
                    Demandficheref = talepFisi.Logicalref,                
                    Itemref = detay.Stockref ?? 0,                        
                    Clientref = siparisFisi.Clientref ?? 0,               
                    Amount = detay.Amount ?? 0,                          
                    Meetamnt = 0,                                         
                    Cancamount = 0,                                      
                    Uomref = detay.Uomref ?? 0,                           
                    Usref = detay.Usref ?? 0,                              
                    Uinfo1 = detay.Uinfo1 ?? 0,                          
                    Uinfo2 = detay.Uinfo2 ?? 0,                         
                    Uinfo3 = detay.Uinfo3 ?? 0,                           
                    Uinfo4 = detay.Uinfo4 ?? 0,                           
                    Uinfo5 = detay.Uinfo5 ?? 0,                          
                    Uinfo6 = detay.Uinfo6 ?? 0,                           
                    Uinfo7 = detay.Uinfo7 ?? 0,                           
                    Uinfo8 = detay.Uinfo8 ?? 0,                          
                    Meettype = 0,                                        
                    Procuredate = talepFisi.Date ?? DateTime.Now,          
                    Sourceindex = talepFisi.Sourceindex ?? 0,             
                    Branch = talepFisi.Branch ?? 0,                       
                    Department = talepFisi.Department ?? 0,              
                    Factorynr = talepFisi.Factorynr ?? 0,                 
                    Bommasterref = 0,                                    
                    Bomrevref = 0,                                       
                    Specode = detay.Specode ?? "",                       
                    Lineexp = detay.Lineexp ?? "",                        
                    Status = 0,                                           
                    Siteid = 0,                                           
                    Recstatus = 0,                                       
                    Orglogicref = 0,                                      
                    Wfstatus = 0,                                        
                    Paydefref = 0,                                        
                    Linetype = 0,                                        
                    Cyphcode = "",                                        
                    Cpstflag = 0,                                        
                    Detline = 0,                                        
                    Prevlineref = 0,                                      
                    Prevlineno = 0,                                      
                    Lineno = detay.Lineno ?? 1,                          
                    Username = "",                                       
                    Fichedate = talepFisi.Date ?? DateTime.Now,            
                    Mrplineref = 0,                                       
                    Mrpheadref = 0,                                      
                    Altitemuse = 0,                                     
                    Mrpheadtype = 0,                                      
                    Ordpeguse = 0,                                        
                    Ordpegamount = 0,                                    
                    Price = detay.Price ?? 0,                            
                    Procuretime = 0,                                      
                    Invuseparam = 0,                                      
                    Polineref = 0,                                        
                    Displineref = 0,                                      
                    Plnstfcref = 0,                                       
                    Plnstlref = 0,                                        
                    Plnficheper = 0,                                      
                    Realsrcindex = 0,                                     
                    Accountref = 0,                                       
                    Centerref = 0,                                        
                    Projectref = talepFisi.Projectref ?? 0,               
                    Crsaccountref = 0,                                    
                    Crscenterref = 0,                                     
                    Crsprojectref = 0,                                    
                    Prcurr = 0,                                           
                    Prprice = 0,                                          
                    Variantref = detay.Variantref ?? 0,                  
                    Meetwithstock = 0,                                    
                    Fichetype = 0,                                        
                    Guid = Guid.NewGuid().ToString().ToUpper(),          
                    Bomtype = 0                                           
                };

                new BllTalepFisHareket().Add(talepHareket);
            }

            // Any generated Ficheno is not copied back into siparisVeDetay.
            return siparisVeDetay;
        }
    }

    /// <summary>
    /// Repository for LgDemandline rows, used by TalepFisiEkle to write each line.
    /// </summary>
    public class BllTalepFisHareket : Repository<LgDemandline>
    { }
}
