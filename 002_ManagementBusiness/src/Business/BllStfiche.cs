/*
 * Builds and stores stock document headers (LgStfiche) and their lines from an input made of a
 * header (FisBaslik) plus detail lines (FisDetaylar). IrsaliyeKaydet and DepoTransferi each open a
 * TransactionScope and call StokFisiEkle, which computes totals, fills the header and Adds it.
 * They then hand every detail to BllStline.StokHareketEkle with that header's Logicalref and a
 * running line number. StokFisiEkle must run before the lines, because it writes totals back onto
 * FisBaslik and returns the header whose fields the line calls read. FisBaslik and the detail
 * objects are shared and changed in place, so callers see defaulted amounts, recomputed totals
 * and, after discounts, altered line fields. sevkiyatTeslim separately updates three fields on an
 * existing header.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using Newtonsoft.Json;
using System.Transactions;

namespace ManagementBusiness.Business
{
    /// <summary>
    /// Repository for LgStfiche; the Add, Update and GetAll calls below are inherited from the base
    /// Repository&lt;LgStfiche&gt;.
    /// </summary>
    public class BllStfiche:Repository<LgStfiche>
    {
        /// <summary>
        /// Saves one document: it picks group, type and in/out codes from FisBaslik.Trcode, adds
        /// the header, then adds one line per detail plus one extra line for each positive discount
        /// level. On success it returns the added LgStfiche. On any exception it writes the
        /// exception as indented JSON to a fixed file and returns null.
        /// </summary>
        public object IrsaliyeKaydet(EntOrdficheWithDetails item)
        {
            // A single BllStline instance serves every line insert made by this call.
            BllStline topStline = new BllStline();
            // Existing headers with the same Ficheno are read before the TransactionScope opens,
            // so this lookup is not enlisted in it.
            List<LgStfiche> irsaliyeler = GetAll(a => a.Ficheno == item.FisBaslik.Ficheno).ToList();
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    LsSiparis irsaliye = item.FisBaslik;
                    // A clash needs both the same Ficheno and the same Trcode; the same number
                    // under another Trcode is kept. Because irsaliye refers to item.FisBaslik, the
                    // new number lands on the header that StokFisiEkle receives.
                    if (irsaliyeler.Where(a => a.Ficheno == irsaliye.Ficheno && a.Trcode == irsaliye.Trcode).ToList().Count > 0)
                    {
                        // The replacement number is the first 16 hex characters of a fresh GUID
                        // with the dashes removed.
                        irsaliye.Ficheno = Guid.NewGuid().ToString().Replace("-", "").Substring(0, 16);
                    }
                    // These are the defaults for any Trcode not matched below: group 2, type equal
                    // to Trcode (0 when null), header io 3 and line io 4. Example: Trcode 8 yields
                    // 2, 8, 3, 4.
                    var grpCode = (short)2;
                    var tipCode = item.FisBaslik.Trcode.GetValueOrDefault();
                    var fisIoCode = (short)3;
                    var satirIoCode = (short)4;
                    // Trcodes 1, 2 and 3 switch both io codes to 1; Trcode 1 also sets group 1.
                    if(item.FisBaslik.Trcode == 1)
                    {
                        grpCode = 1;
                        tipCode = 1;
                        fisIoCode = 1;
                        satirIoCode = 1;
                    }else if (item.FisBaslik.Trcode == 2)
                    {
                        grpCode = 2;
                        tipCode = 2;
                        fisIoCode = 1;
                        satirIoCode = 1;
                    }
                    else if (item.FisBaslik.Trcode == 3)
                    {
                        grpCode = 2;
                        tipCode = 3;
                        fisIoCode = 1;
                        satirIoCode = 1;
                    }else if (item.FisBaslik.Trcode == 6)
                    {
                         // Trcode 6 keeps io codes 3 and 4 but takes group 1.
                         tipCode = 6;
                        grpCode = 1;
                    }
                    else if(item.FisBaslik.Trcode == 7)
                    {
                        // Trcode 7 keeps every default; tipCode already equals 7 from the default.
                        tipCode = 7;
                    }

                    // A null Sourceindex becomes 0 on the header itself, so the .Value reads below
                    // cannot throw.
                    item.FisBaslik.Sourceindex = item.FisBaslik.Sourceindex == null ? (short)0 : item.FisBaslik.Sourceindex;
                    // A null Ficheno is passed as an empty string, which makes StokFisiEkle
                    // generate a number. Invoice ref, billed, fiche count, destination depot and
                    // affectRisk are all 0, and the source depot is Sourceindex.
                    var stokFis = StokFisiEkle(item, item.FisBaslik.Ficheno ?? "", grpCode, fisIoCode, 0, 0, 0, tipCode,  item.FisBaslik.Sourceindex.Value, 0, 0, "");

                    short satirNo = 0;
                    // Details are changed inside the loop but none are added or removed, so
                    // iterating the live list is not disturbed.
                    foreach (var siparisStokTeslimDetay in item.FisDetaylar)
                    {
                        satirNo++;
                        // Each detail takes the salesman from the stored header, which
                        // StokFisiEkle filled from FisBaslik.Salesmanref or 0.
                        siparisStokTeslimDetay.Salesmanref = stokFis.Salesmanref;

                        // Main line for the detail, using its own Linetype and the header's
                        // Reportrate and Logicalref.
                        topStline.StokHareketEkle(siparisStokTeslimDetay, stokFis.Reportrate.GetValueOrDefault(), satirNo, stokFis.Logicalref, 0, 0, item.FisBaslik.Clientref.GetValueOrDefault(), siparisStokTeslimDetay.Linetype.GetValueOrDefault(), 0, tipCode, item.FisBaslik.Sourceindex.Value, 0, satirIoCode, item.FisDetaylar, item.FisBaslik, 0, 0, 0, true);

                        // The first discount line is added only when Discount1 is positive and
                        // Siteid is not 1. A null Siteid also matches the not 1 pattern, while a
                        // null Discount1 fails the > 0 test.
                        if (siparisStokTeslimDetay is { Discount1: > 0 } and { Siteid: not 1 })
                        {
                            // Discount lines reuse and overwrite the same detail object. Stock,
                            // VAT, unit and the first two unit-info fields are zeroed and the
                            // other nullable fields are defaulted, so every later block, and the
                            // caller, see these values.
                            satirNo++;
                            siparisStokTeslimDetay.Stockref = 0;
                            siparisStokTeslimDetay.Vat = 0;
                            siparisStokTeslimDetay.Uomref = 0;
                            siparisStokTeslimDetay.Usref = 0;
                            siparisStokTeslimDetay.Uinfo1 = 0;
                            siparisStokTeslimDetay.Uinfo2 = 0;
                            siparisStokTeslimDetay.Uinfo3 = siparisStokTeslimDetay.Uinfo3 ?? 0;
                            siparisStokTeslimDetay.Uinfo4 = siparisStokTeslimDetay.Uinfo4 ?? 0;
                            siparisStokTeslimDetay.Uinfo5 = siparisStokTeslimDetay.Uinfo5 ?? 0;
                            siparisStokTeslimDetay.Uinfo6 = siparisStokTeslimDetay.Uinfo6 ?? 0;
                            siparisStokTeslimDetay.Uinfo7 = siparisStokTeslimDetay.Uinfo7 ?? 0;
                            siparisStokTeslimDetay.Uinfo8 = siparisStokTeslimDetay.Uinfo8 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo1 = siparisStokTeslimDetay.Grossuinfo1 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo2 = siparisStokTeslimDetay.Grossuinfo2 ?? 0;
                            siparisStokTeslimDetay.Prcurr = 0;
                            siparisStokTeslimDetay.Trcurr = 0;
                            // Lineexp labels which discount level the line carries; for the first
                            // level Price and Discount1 stay as they are.
                            siparisStokTeslimDetay.Lineexp = "Isk.1";
                            siparisStokTeslimDetay.Guid = Guid.NewGuid().ToString();
                            // Discount lines are sent with line type 2 and with
                            // FisBaslik.Logicalref in two extra argument slots, where the main
                            // line passes 0.
                            topStline.StokHareketEkle(siparisStokTeslimDetay, stokFis.Reportrate.GetValueOrDefault(), satirNo, stokFis.Logicalref, 0, item.FisBaslik.Logicalref, item.FisBaslik.Clientref.GetValueOrDefault(), 2, 0, tipCode, item.FisBaslik.Sourceindex.Value, 0, satirIoCode, item.FisDetaylar, item.FisBaslik, 0, item.FisBaslik.Logicalref, 0, true);
                        }
                        // Levels 2 to 6 run whether or not the level-1 line was written; each
                        // level needs only its own discount to be positive.
                        if (siparisStokTeslimDetay.Discount2 > 0)
                        {
                            satirNo++;
                            siparisStokTeslimDetay.Stockref = 0;
                            siparisStokTeslimDetay.Vat = 0;
                            siparisStokTeslimDetay.Uomref = 0;
                            siparisStokTeslimDetay.Usref = 0;
                            siparisStokTeslimDetay.Uinfo1 = 0;
                            siparisStokTeslimDetay.Uinfo2 = 0;
                            siparisStokTeslimDetay.Uinfo3 = siparisStokTeslimDetay.Uinfo3 ?? 0;
                            siparisStokTeslimDetay.Uinfo4 = siparisStokTeslimDetay.Uinfo4 ?? 0;
                            siparisStokTeslimDetay.Uinfo5 = siparisStokTeslimDetay.Uinfo5 ?? 0;
                            siparisStokTeslimDetay.Uinfo6 = siparisStokTeslimDetay.Uinfo6 ?? 0;
                            siparisStokTeslimDetay.Uinfo7 = siparisStokTeslimDetay.Uinfo7 ?? 0;
                            siparisStokTeslimDetay.Uinfo8 = siparisStokTeslimDetay.Uinfo8 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo1 = siparisStokTeslimDetay.Grossuinfo1 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo2 = siparisStokTeslimDetay.Grossuinfo2 ?? 0;
                            siparisStokTeslimDetay.Prcurr = 0;
                            siparisStokTeslimDetay.Trcurr = 0;
                            // Cascade step: Price is first reduced by the rate still held in
                            // Discount1, which is the previous level's rate. Example: Price 100,
                            // Discount1 10 and Discount2 5 give Price 90 with rate 5 here; a
                            // Discount3 of 2 then gives Price 85.5.
                            siparisStokTeslimDetay.Price =
                                siparisStokTeslimDetay.Price - siparisStokTeslimDetay.Price * siparisStokTeslimDetay.Discount1 / 100;
                            // Discount1 now carries this level's rate, so the next level reduces
                            // Price by it.
                            siparisStokTeslimDetay.Discount1 = siparisStokTeslimDetay.Discount2;
                            siparisStokTeslimDetay.Lineexp = "Isk.2";
                            siparisStokTeslimDetay.Guid = Guid.NewGuid().ToString();
                            topStline.StokHareketEkle(siparisStokTeslimDetay, stokFis.Reportrate.GetValueOrDefault(), satirNo, stokFis.Logicalref, 0, item.FisBaslik.Logicalref, item.FisBaslik.Clientref.GetValueOrDefault(), 2, 0, tipCode, item.FisBaslik.Sourceindex.Value, 0, satirIoCode, item.FisDetaylar, item.FisBaslik, 0, item.FisBaslik.Logicalref, 0, true);
                        }
                        // The property pattern behaves like Discount3 > 0 and is false when
                        // Discount3 is null.
                        if (siparisStokTeslimDetay is { Discount3: > 0 })
                        {
                            satirNo++;
                            siparisStokTeslimDetay.Stockref = 0;
                            siparisStokTeslimDetay.Vat = 0;
                            siparisStokTeslimDetay.Uomref = 0;
                            siparisStokTeslimDetay.Usref = 0;
                            siparisStokTeslimDetay.Uinfo1 = 0;
                            siparisStokTeslimDetay.Uinfo2 = 0;
                            siparisStokTeslimDetay.Uinfo3 = siparisStokTeslimDetay.Uinfo3 ?? 0;
                            siparisStokTeslimDetay.Uinfo4 = siparisStokTeslimDetay.Uinfo4 ?? 0;
                            siparisStokTeslimDetay.Uinfo5 = siparisStokTeslimDetay.Uinfo5 ?? 0;
                            siparisStokTeslimDetay.Uinfo6 = siparisStokTeslimDetay.Uinfo6 ?? 0;
                            siparisStokTeslimDetay.Uinfo7 = siparisStokTeslimDetay.Uinfo7 ?? 0;
                            siparisStokTeslimDetay.Uinfo8 = siparisStokTeslimDetay.Uinfo8 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo1 = siparisStokTeslimDetay.Grossuinfo1 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo2 = siparisStokTeslimDetay.Grossuinfo2 ?? 0;
                            siparisStokTeslimDetay.Prcurr = 0;
                            siparisStokTeslimDetay.Trcurr = 0;
                            // Price is reduced by the rate left in Discount1: the last applied
                            // level's rate, or the original Discount1 when level 2 was skipped.
                            siparisStokTeslimDetay.Price =
                                siparisStokTeslimDetay.Price - siparisStokTeslimDetay.Price * siparisStokTeslimDetay.Discount1 / 100;
                            siparisStokTeslimDetay.Discount1 = siparisStokTeslimDetay.Discount3;
                            siparisStokTeslimDetay.Lineexp = "Isk.3";
                            siparisStokTeslimDetay.Guid = Guid.NewGuid().ToString();
                            topStline.StokHareketEkle(siparisStokTeslimDetay, stokFis.Reportrate.GetValueOrDefault(), satirNo, stokFis.Logicalref, 0, item.FisBaslik.Logicalref, item.FisBaslik.Clientref.GetValueOrDefault(), 2, 0, tipCode, item.FisBaslik.Sourceindex.Value, 0, satirIoCode, item.FisDetaylar, item.FisBaslik, 0, item.FisBaslik.Logicalref, 0, true);
                        }
                        if (siparisStokTeslimDetay is { Discount4: > 0 })
                        {
                            satirNo++;
                            siparisStokTeslimDetay.Stockref = 0;
                            siparisStokTeslimDetay.Vat = 0;
                            siparisStokTeslimDetay.Uomref = 0;
                            siparisStokTeslimDetay.Usref = 0;
                            siparisStokTeslimDetay.Uinfo1 = 0;
                            siparisStokTeslimDetay.Uinfo2 = 0;
                            siparisStokTeslimDetay.Uinfo3 = siparisStokTeslimDetay.Uinfo3 ?? 0;
                            siparisStokTeslimDetay.Uinfo4 = siparisStokTeslimDetay.Uinfo4 ?? 0;
                            siparisStokTeslimDetay.Uinfo5 = siparisStokTeslimDetay.Uinfo5 ?? 0;
                            siparisStokTeslimDetay.Uinfo6 = siparisStokTeslimDetay.Uinfo6 ?? 0;
                            siparisStokTeslimDetay.Uinfo7 = siparisStokTeslimDetay.Uinfo7 ?? 0;
                            siparisStokTeslimDetay.Uinfo8 = siparisStokTeslimDetay.Uinfo8 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo1 = siparisStokTeslimDetay.Grossuinfo1 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo2 = siparisStokTeslimDetay.Grossuinfo2 ?? 0;
                            siparisStokTeslimDetay.Prcurr = 0;
                            siparisStokTeslimDetay.Trcurr = 0;
                            // Same reduction as the earlier levels, so Price keeps compounding
                            // across levels.
                            siparisStokTeslimDetay.Price =
                                siparisStokTeslimDetay.Price - siparisStokTeslimDetay.Price * siparisStokTeslimDetay.Discount1 / 100;
                            siparisStokTeslimDetay.Discount1 = siparisStokTeslimDetay.Discount4;
                            siparisStokTeslimDetay.Lineexp = "Isk.4";
                            siparisStokTeslimDetay.Guid = Guid.NewGuid().ToString();
                            topStline.StokHareketEkle(siparisStokTeslimDetay, stokFis.Reportrate.GetValueOrDefault(), satirNo, stokFis.Logicalref, 0, item.FisBaslik.Logicalref, item.FisBaslik.Clientref.GetValueOrDefault(), 2, 0, tipCode, item.FisBaslik.Sourceindex.Value, 0, satirIoCode, item.FisDetaylar, item.FisBaslik, 0, item.FisBaslik.Logicalref, 0, true);
                        }
                        if (siparisStokTeslimDetay is { Discount5: > 0 })
                        {
                            satirNo++;
                            siparisStokTeslimDetay.Stockref = 0;
                            siparisStokTeslimDetay.Vat = 0;
                            siparisStokTeslimDetay.Uomref = 0;
                            siparisStokTeslimDetay.Usref = 0;
                            siparisStokTeslimDetay.Uinfo1 = 0;
                            siparisStokTeslimDetay.Uinfo2 = 0;
                            siparisStokTeslimDetay.Uinfo3 = siparisStokTeslimDetay.Uinfo3 ?? 0;
                            siparisStokTeslimDetay.Uinfo4 = siparisStokTeslimDetay.Uinfo4 ?? 0;
                            siparisStokTeslimDetay.Uinfo5 = siparisStokTeslimDetay.Uinfo5 ?? 0;
                            siparisStokTeslimDetay.Uinfo6 = siparisStokTeslimDetay.Uinfo6 ?? 0;
                            siparisStokTeslimDetay.Uinfo7 = siparisStokTeslimDetay.Uinfo7 ?? 0;
                            siparisStokTeslimDetay.Uinfo8 = siparisStokTeslimDetay.Uinfo8 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo1 = siparisStokTeslimDetay.Grossuinfo1 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo2 = siparisStokTeslimDetay.Grossuinfo2 ?? 0;
                            siparisStokTeslimDetay.Prcurr = 0;
                            siparisStokTeslimDetay.Trcurr = 0;
                            siparisStokTeslimDetay.Price =
                                siparisStokTeslimDetay.Price - siparisStokTeslimDetay.Price * siparisStokTeslimDetay.Discount1 / 100;
                            siparisStokTeslimDetay.Discount1 = siparisStokTeslimDetay.Discount5;
                            siparisStokTeslimDetay.Lineexp = "Isk.5";
                            siparisStokTeslimDetay.Guid = Guid.NewGuid().ToString();
                            topStline.StokHareketEkle(siparisStokTeslimDetay, stokFis.Reportrate.GetValueOrDefault(), satirNo, stokFis.Logicalref, 0, item.FisBaslik.Logicalref, item.FisBaslik.Clientref.GetValueOrDefault(), 2, 0, tipCode, item.FisBaslik.Sourceindex.Value, 0, satirIoCode, item.FisDetaylar, item.FisBaslik, 0, item.FisBaslik.Logicalref, 0, true);
                        }
                        // Level 6 is the last one; after it the detail keeps the reduced Price and
                        // Discount1 equal to Discount6.
                        if (siparisStokTeslimDetay.Discount6 > 0)
                        {
                            satirNo++;
                            siparisStokTeslimDetay.Stockref = 0;
                            siparisStokTeslimDetay.Vat = 0;
                            siparisStokTeslimDetay.Uomref = 0;
                            siparisStokTeslimDetay.Usref = 0;
                            siparisStokTeslimDetay.Uinfo1 = 0;
                            siparisStokTeslimDetay.Uinfo2 = 0;
                            siparisStokTeslimDetay.Uinfo3 = siparisStokTeslimDetay.Uinfo3 ?? 0;
                            siparisStokTeslimDetay.Uinfo4 = siparisStokTeslimDetay.Uinfo4 ?? 0;
                            siparisStokTeslimDetay.Uinfo5 = siparisStokTeslimDetay.Uinfo5 ?? 0;
                            siparisStokTeslimDetay.Uinfo6 = siparisStokTeslimDetay.Uinfo6 ?? 0;
                            siparisStokTeslimDetay.Uinfo7 = siparisStokTeslimDetay.Uinfo7 ?? 0;
                            siparisStokTeslimDetay.Uinfo8 = siparisStokTeslimDetay.Uinfo8 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo1 = siparisStokTeslimDetay.Grossuinfo1 ?? 0;
                            siparisStokTeslimDetay.Grossuinfo2 = siparisStokTeslimDetay.Grossuinfo2 ?? 0;
                            siparisStokTeslimDetay.Prcurr = 0;
                            siparisStokTeslimDetay.Trcurr = 0;
                            siparisStokTeslimDetay.Price =
                                siparisStokTeslimDetay.Price - siparisStokTeslimDetay.Price * siparisStokTeslimDetay.Discount1 / 100;
                            siparisStokTeslimDetay.Discount1 = siparisStokTeslimDetay.Discount6;
                            siparisStokTeslimDetay.Lineexp = "Isk.6";
                            siparisStokTeslimDetay.Guid = Guid.NewGuid().ToString();
                            topStline.StokHareketEkle(siparisStokTeslimDetay, stokFis.Reportrate.GetValueOrDefault(), satirNo, stokFis.Logicalref, 0, item.FisBaslik.Logicalref, item.FisBaslik.Clientref.GetValueOrDefault(), 2, 0, tipCode, item.FisBaslik.Sourceindex.Value, 0, satirIoCode, item.FisDetaylar, item.FisBaslik, 0, item.FisBaslik.Logicalref, 0, true);
                        }
                    }
                    // Completing the scope lets the header and all lines commit together; without
                    // it, disposal rolls back the enlisted work.
                    ts.Complete();
                    return stokFis;
                }
                catch (Exception ex)
                {
                    // Disposing without Complete rolls the transaction back before the error is
                    // logged.
                    ts.Dispose();

                    // The log folder is created on the first failure if it does not exist.
                    DirectoryInfo hataDizini = new DirectoryInfo(@"c:\Cytebex\HataKodlari");
                    if (!hataDizini.Exists)
                    {
                        hataDizini.Create();
                    }

                    var json = (JsonConvert.SerializeObject(ex, Newtonsoft.Json.Formatting.Indented));
                    // FileMode.Create truncates the file, so only the most recent exception is
                    // kept.
                    StreamWriter streamWriter = new StreamWriter(new FileStream(@"c:\Cytebex\HataKodlari\StokFis", FileMode.Create, FileAccess.Write));
                    streamWriter.Write(json);
                    streamWriter.Close();
                    // Callers get null instead of an exception when anything fails.
                    return null;
                }
            }
        }
     
        /// <summary>
        /// Fills a new LgStfiche from the input header, its details and the given codes, Adds it
        /// through the repository and returns that same instance. It writes totals onto FisBaslik
        /// first, and those header totals feed the stored fields.
        /// </summary>
        public LgStfiche StokFisiEkle(EntOrdficheWithDetails siparisFisiVeDetaylari, string stokFisNo, short grpCode, short ioCode, int faturaID, short billed, short ficheCount, short trCode , short kaynakDepo, short hedefDepo, short affectRisk = 1, string faturaNo = "")
        {
            #region Toplamlari Hazirla

            // Only an exact empty string triggers a generated 16-character number from a new GUID;
            // any other value, including null, is used as given.
            var stokFisNosu = stokFisNo == string.Empty ? Guid.NewGuid().ToString().Replace("-", "").Substring(0, 16) : stokFisNo;
            var siparisBasligi = siparisFisiVeDetaylari.FisBaslik;

            // ToplamlariGetir also defaults Amount, Price and Vat on each detail in place.
            // Example: a Linenet sum of 100 and a Vatamnt sum of 20 give Nettotal 120, Grosstotal
            // 100, Totaldiscounted 120 and Totalvat 20.
            var toplamlar = ToplamlariGetir(siparisFisiVeDetaylari.FisDetaylar);
            siparisBasligi.Nettotal = toplamlar.NetToplam;
            siparisBasligi.Grosstotal = siparisBasligi.Nettotal - toplamlar.KdvToplam;
            siparisBasligi.Totaldiscounted = toplamlar.IndirimliToplam;
            siparisBasligi.Totaldiscounts = toplamlar.IskontoToplam;
            siparisBasligi.Totalvat = toplamlar.KdvToplam;

            #endregion


            LgStfiche stok = new()
            {
                Deststatus = 0,
            };
            // bransId stays 0 for the trCodes listed below; deptId is never reassigned, so
            // Compbranch is always 0.
            var bransId = (short)0;
            var deptId = (short)0;

            // For trCodes 25, 50, 51, 11, 12 and 13 the header Branch is ignored, and Deststatus
            // becomes 1 only for trCode 25 with header Status 1. For any other trCode a non-null
            // Branch is copied.
            if (trCode == 25 || trCode == 50 || trCode == 51 || trCode == 11 || trCode == 12 || trCode == 13)
            {
                if (siparisBasligi.Status == 1 && trCode == 25)
                    stok.Deststatus = 1;
            }
            else if (siparisBasligi.Branch is not null) { bransId = siparisBasligi.Branch.Value; }

            // trCodes 11, 12 and 13 force group 3 and io 3, or io 1 for trCode 13.
            if(trCode == 13 || trCode == 12 || trCode == 11)
            {
                grpCode = 3;
                ioCode = 3;
                if (trCode == 13)
                    ioCode = 1;
            }
            
            // A Grpcode on the input header overrides the computed group, including the forced 3
            // above.
            stok.Grpcode = siparisFisiVeDetaylari.FisBaslik.Grpcode ?? grpCode;
            stok.Trcode = trCode;

            // A hareketTipi of -1 means no override. trCodes 13 and 50 fix Iocode to 1, trCodes
            // 11, 12 and 51 fix it to 3, and every other trCode keeps ioCode. Example: trCode 25
            // from DepoTransferi keeps io 2.
            var hareketTipi = (short)-1;
            if (trCode == 13 || trCode == 50)
            {
                hareketTipi = 1;
            }
            else if (trCode == 11 || trCode == 12 || trCode == 51)
            {
                hareketTipi = 3;
            }

            stok.Iocode = hareketTipi != -1 ? hareketTipi : ioCode;
            
            stok.Ficheno = stokFisNosu;
            stok.Date = siparisBasligi.Date ?? DateTime.Now;
            // Formatting to a short date string and parsing it back drops the time part; both
            // steps use the current culture.
            stok.Date = DateTime.Parse(stok.Date.Value.ToShortDateString());
            // Docdate is the header date, or now when that is null, with the time dropped the same
            // way.
            stok.Docdate = DateTime.Parse(siparisBasligi.Date?.ToShortDateString() is null ? DateTime.Now.ToShortDateString() : siparisBasligi.Date.Value.ToShortDateString());
            stok.Ftime = 0;
            // stok.Date was set just above, so this check passes and Ftime is always computed.
            if (!string.IsNullOrEmpty((stok.Date.ToString())))
            {
                DateTime zaman = siparisBasligi.Date ?? DateTime.Now;
                // Ftime packs the header's time of day as hour * 2^24 + minute * 2^16 + second *
                // 256, taken from the untruncated date. Example: 14:30:15 gives 234881024 +
                // 1966080 + 3840 = 236850944.
                stok.Ftime = zaman.Hour * 65536 * 256 +
                                zaman.Minute * 65536 +
                                zaman.Second * 256;
            }

            stok.Docode = (siparisBasligi.Docode == null ? "" : siparisBasligi.Docode);
            stok.Invno = "";
            stok.Specode = siparisBasligi.Specode ?? "";
            stok.Cyphcode = (siparisBasligi.Cyphcode ?? "");

            // Invoice ref, billed flag and both depots come straight from the parameters; each
            // depot fills both its index and its cost-group field.
            stok.Invoiceref = faturaID;
            stok.Clientref = siparisBasligi.Clientref ?? 0;
            stok.Recvref = siparisBasligi.Recvref ?? 0;
            stok.Accountref = 0;
            stok.Centerref = 0;
            stok.Prodorderref = 0;
            stok.Prodordertyp = 0;
            stok.Porderficheno = "";
            stok.Sourcetype = 0;
            stok.Sourceindex = kaynakDepo;
            stok.Sourcewsref = 0;
            stok.Sourcepolnref = 0;
            stok.Sourcecostgrp = kaynakDepo;
            stok.Desttype = 0;
            stok.Destindex = hedefDepo;
            stok.Destwsref = 0;
            stok.Destpolnref = 0;
            stok.Destcostgrp = hedefDepo;
            stok.Factorynr = 0;
            if (siparisBasligi.Factorynr is not null)
            {
                stok.Factorynr = siparisBasligi.Factorynr;
            }
            stok.Branch = bransId;
            stok.Department = 0;
            if (siparisBasligi.Department is not null)
            {
                stok.Department = siparisBasligi.Department;
            }

            stok.Compbranch = deptId;
            stok.Compdepartment = 0;
            stok.Compfactory = 0;
            stok.Prodstat = 0;
            stok.Devir = 0;
            stok.Cancelled = 0;
            stok.Billed = billed;
            stok.Accounted = 0;
            stok.Updcurr = 0;
            stok.Inuse = 0;
            stok.Invkind = 0;
            // Adddiscounts defaults to 0; the two discount totals are the values ToplamlariGetir
            // wrote onto the header.
            stok.Adddiscounts = siparisBasligi.Adddiscounts ?? .0;
            stok.Totaldiscounts = siparisBasligi.Totaldiscounts;
            stok.Totaldiscounted = siparisBasligi.Totaldiscounted;
            stok.Addexpenses = 0;
            stok.Totalexpenses = 0;

            // The deposit total sums Price * Amount over lines with Linetype 5. ToplamlariGetir
            // already defaulted Amount to 1 and Price to 0, so a null Amount counts as 1 here.
            // Example: lines of 2 x 3 and 1.5 x 4 give 12.
            var depozito = siparisFisiVeDetaylari.FisDetaylar.Where(a => a.Linetype == 5).Sum(b => b.Price.GetValueOrDefault()

                   * b.Amount.GetValueOrDefault());
            stok.Totaldepozito = depozito;
            stok.Totalpromotions = 0;
            stok.Totalvat = siparisBasligi.Totalvat;

            // Gross and net are the totals computed at the top, so Grosstotal excludes VAT and
            // Nettotal includes it.
            stok.Grosstotal = siparisBasligi.Grosstotal;
            stok.Nettotal = siparisBasligi.Nettotal;

            stok.Genexp1 = siparisBasligi.Genexp1 ?? "";
            stok.Genexp2 = siparisBasligi.Genexp2 ?? "";
            stok.Genexp3 = siparisBasligi.Genexp3 ?? "";
            stok.Genexp4 = siparisBasligi.Genexp4 ?? "";
            stok.Genexp5 = siparisBasligi.Genexp5 ?? "";
            stok.Genexp6 = siparisBasligi.Genexp6 ?? "";
            // The Reportrate stored here is what IrsaliyeKaydet passes to each line.
            stok.Reportrate = siparisBasligi.Reportrate ?? .0;
            stok.Reportnet = siparisBasligi.Reportnet ?? .0;
            stok.Extenref = 0;
            stok.Paydefref = siparisBasligi.Paydefref == null ? 0 : siparisBasligi.Paydefref;
            stok.Printcnt = 0;
            stok.Fichecnt = ficheCount;

            stok.Accficheref = 0;
            // The creation date mirrors the truncated document date; the creation time fields are
            // left 0.
            stok.CapiblockCreatedby = 1;
            stok.CapiblockCreadeddate = stok.Date;
            stok.CapiblockCreatedhour = 0;
            stok.CapiblockCreatedmin = 0;
            stok.CapiblockCreatedsec = 0;
            stok.CapiblockModifiedby = 0;
            stok.CapiblockModifiedhour = 0;
            stok.CapiblockModifiedmin = 0;
            stok.CapiblockModifiedsec = 0;
            stok.Salesmanref = siparisBasligi.Salesmanref ?? 0;
            stok.Cancelledacc = 0;
            stok.Tracknr = "";
            stok.Lineexctyp = siparisBasligi.Lineexctyp is null ? (short)0 : siparisBasligi.Lineexctyp;
            stok.Tradinggrp = siparisBasligi.Tradinggrp == null ? "" : siparisBasligi.Tradinggrp;
            stok.Genexctyp = short.Parse("2");
            stok.Textinc = 0;
            stok.Siteid = 0;
            stok.Recstatus = 1;
            stok.Orglogicref = 0;
            stok.Wfstatus = 0;
            stok.Shipinforef = siparisBasligi.Shipinforef == null ? 0 : siparisBasligi.Shipinforef;
            stok.Distorderref = 0;
            stok.Sendcnt = 0;
            stok.Dlvclient = 0;
            stok.Doctrackingnr = "";
            stok.Addtaxcalc = 0;
            stok.Totaladdtax = 0;
            stok.Ugirtrackingno = "";
            stok.Qprodfcref = 0;
            stok.Qprodfctyp = 0;
            stok.Vaaccref = 0;
            stok.Vacenterref = 0;
            stok.Orglogoid = "";
            stok.Fromexim = 0;
            stok.Frgtypcod = "";
            stok.Trcurr = siparisBasligi.Trcurr is null ? (short)0 : siparisBasligi.Trcurr;
            stok.Trrate = siparisBasligi.Trrate is null ? (double)0 : siparisBasligi.Trrate;
            // Trnet falls back to the net total when the header has none.
            stok.Trnet = siparisBasligi.Trnet is null ? stok.Nettotal : siparisBasligi.Trnet;
            stok.Eximwhfcref = 0;
            stok.Eximfctype = 0;
            stok.Mainstfcref = 0;
            stok.Fromordwithpay = 0;
            stok.Projectref = 0;
            stok.Wflowcrdref = 0;
            stok.Status = 0;
            stok.Updtrcurr = 0;
            stok.Totalexaddtax = 0;
            stok.Affectcollatrl = 0;
            stok.Deductionpart1 = 0;
            stok.Deductionpart2 = 0;
            stok.Grpfirmtrans = 0;
            stok.Affectrisk = affectRisk;
            stok.Dispstatus = 1;
            stok.Approve = 0;
            stok.Cantcrededuct = 0;
            stok.Shiptime = 0;
            stok.Entrustdevir = 0;
            stok.Reltransfcref = 0;
            stok.Fromtransfer = 0;
            stok.Shpagncod = (siparisBasligi.Shpagncod == null ? "" : siparisBasligi.Shpagncod);
            stok.Shptypcod = (siparisBasligi.Shptypcod == null ? "" : siparisBasligi.Shptypcod);
            // Each header gets a new GUID string.
            stok.Guid = Guid.NewGuid().ToString();
            stok.Globalid = "";
            stok.Compstfcref = 0;
            stok.Compinvref = 0;
            stok.Totalservices = 0;
            stok.Campaigncode = "";
            stok.Offerref = 0;
            stok.Einvoicetyp = 0;
            stok.Shipdate = DateTime.Parse((siparisBasligi.Date ?? DateTime.Now).ToShortDateString());
            // Replaces the 0 given to Shiptime earlier.
            stok.Shiptime = Ortak.ZamanGetir(siparisBasligi.Date ?? DateTime.Now);
            stok.Edespatch = 0;
            // Replaces the 0 given to Projectref earlier with the header's value, or 0.
            stok.Projectref = siparisFisiVeDetaylari.FisBaslik.Projectref ?? 0;
            stok.Controlinfo = 0;
            // Doctime repeats the packed Ftime value.
            stok.Doctime = stok.Ftime;
            stok.Edespstatus = 0;
            stok.Nocalculate = 0;
            // Callers read Logicalref, Reportrate, Salesmanref and Deststatus from this same
            // returned instance when adding lines.
            Add(stok);
            return stok;
        }

        /// <summary>
        /// Records a warehouse transfer as one trCode 25 header plus, for each detail, two lines
        /// sharing one line number. The first line takes the depots as given with io 3; the second
        /// takes them swapped with io 2. Returns the input on success; an exception is rethrown
        /// after the scope is disposed.
        /// </summary>
        public EntOrdficheWithDetails DepoTransferi(EntOrdficheWithDetails item, short kaynakDepo,short hedefDepo)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // Client refs below 1 are set to 0; a null ref stays null, and
                    // GetValueOrDefault later turns it into 0.
                    if (item.FisBaslik.Clientref != null)
                    {
                        if (item.FisBaslik.Clientref < 1)
                        {
                            item.FisBaslik.Clientref = 0;
                        }
                    }
                    // A Sourceindex on the header overrides the kaynakDepo argument.
                    kaynakDepo = item.FisBaslik.Sourceindex == null ? kaynakDepo : item.FisBaslik.Sourceindex.Value;
                    // Passes group 3, io 2, trCode 25 and the default affectRisk 1. With trCode 25
                    // the header Branch is ignored, Deststatus follows header Status, and Iocode
                    // stays 2.
                    var stokFis = this.StokFisiEkle(item, item.FisBaslik.Ficheno ?? "", 3, 2, 0, 0, 0, 25, kaynakDepo, hedefDepo);
                    // Both lines of a detail share satirNo, so two details give line numbers 1, 1,
                    // 2, 2.
                    var satirNo = (short)0;
                    foreach (var detay in item.FisDetaylar)
                    {
                        satirNo++;
                        // Each call gets a new BllStline. Reportrate is passed as 0, and an empty
                        // list stands where IrsaliyeKaydet passes the detail list.
                        var stlineBllLine = new BllStline();
                        //kaynak stok çıkış işlemi.
                        stlineBllLine.StokHareketEkle(detay, 0, satirNo, stokFis.Logicalref, 0, 0, item.FisBaslik.Clientref.GetValueOrDefault(),
                            0, 0, 25, kaynakDepo, hedefDepo, 3, new(), item.FisBaslik, 4, 0, stokFis.Deststatus.GetValueOrDefault(), true);
                        // The detail gets a fresh Guid between the two calls, so the second call
                        // sees a different Guid value from the first.
                        detay.Guid = Guid.NewGuid().ToString();

                        var stlienBllLine = new BllStline();
                        //hedef stok giriş işlemi.
                        stlienBllLine.StokHareketEkle(detay, 0, satirNo, stokFis.Logicalref, 0, 0, item.FisBaslik.Clientref.GetValueOrDefault(),
                            0, 0, 25, hedefDepo, kaynakDepo, 2, new(), item.FisBaslik,
                            4, 0, stokFis.Deststatus.GetValueOrDefault(), true);
                    }

                    // The commit covers the header and both lines of every detail.
                    ts.Complete();
                    // Returns the input object, not the stored header; its FisBaslik now holds the
                    // recomputed totals.
                    return item;
                }
                catch (Exception)
                { ts.Dispose(); throw; }
            }
        }

        /// <summary>
        ///     Detay listesindeki kdv, net ve iskonto toplamlarını ve satır sayısını hesaplar.
        /// </summary>
        private ToplamBilgileri ToplamlariGetir(List<LsSiparisDetay> detaylar)
        {
            // An empty list gives every total as 0 and ToplamSatir as 0.
            ToplamBilgileri toplam = new ToplamBilgileri();
            foreach (var d in detaylar)
            {
                // The defaults are written into the details themselves. The sums below read
                // Vatamnt, Linenet and Distdisc, which these defaults do not touch.
                d.Amount = d.Amount ?? 1;
                d.Price = d.Price ?? 0;
                d.Vat = d.Vat ?? 20;
            }

            toplam.KdvToplam = detaylar.Select(a => a.Vatamnt.GetValueOrDefault())!.Sum();
            // NetToplam includes VAT: the Linenet sum plus the VAT sum, for example 100 + 20 =
            // 120. Null values count as 0.
            toplam.NetToplam = detaylar.Select(a => a.Linenet.GetValueOrDefault())!.Sum() + toplam.KdvToplam;
            toplam.IskontoToplam = detaylar.Select(a => a.Distdisc.GetValueOrDefault())!.Sum();
            // IndirimliToplam is set equal to NetToplam.
            toplam.IndirimliToplam = toplam.NetToplam; 

            toplam.ToplamSatir = detaylar.Count;
            return toplam;
        }
        /// <summary>
        /// Finds the header whose Logicalref equals Id, overwrites Genexp5, Genexp6 and
        /// Controlinfo, saves it through Update and returns it; returns null when no header
        /// matches.
        /// </summary>
        public object sevkiyatTeslim(int Id, short controlInfo,string genexp5, string genexp6)
        {
            // ent is null when no row matches Id, and then nothing is updated.
            var ent = GetAll().FirstOrDefault (d => d.Logicalref == Id);
            if (ent != null)
            {
                // The new values replace the stored ones even when null is passed.
                ent.Genexp5 = genexp5;
                ent.Genexp6 = genexp6;
                ent.Controlinfo = controlInfo;
                Update(ent);
                return ent;
            }
            return null;
        }
    }
}
