/*
 * Turns a batch of order headers and their detail lines into invoice records. For each new invoice
 * it also writes the linked stock fiche, client transaction, payment transaction, risk update and
 * stock lines. FaturaKaydet first shortens document numbers and loads the invoices that already
 * use them, then gets header totals from ToplamlariGetir. For each order not yet present it
 * inserts the invoice first, because that invoice's Logicalref is the parent reference every later
 * record receives. Discount percentages on a detail line are written as extra lines that reuse and
 * change the same detail object. One BelgeKayitSonuc reports the outcome of each order.
 */
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using ManagementBusiness.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ManagementBusiness.Business
{
    /// <summary>
    /// Repository of LgInvoice rows. The method below creates new BllInvoice instances for both the
    /// lookup and the insert instead of using this instance.
    /// </summary>
    public class BllInvoice : Repository<LgInvoice>
    {
        #region Methods
        /// <summary>
        /// Each order in siparisVeDetaylari is processed on its own. The result lists which orders
        /// produced a new invoice, which were skipped as already present and which threw. Orders
        /// with no detail lines get their header totals set but appear in none of the three lists.
        /// The caller's objects are changed in place: Ficheno, the header totals and many detail
        /// fields (Salesmanref, Stockref, Price, Discount1, Guid and others).
        /// </summary>
        public BelgeKayitSonuc FaturaKaydet(List<EntOrdficheWithDetails> siparisVeDetaylari)
        {

            // All three lists start empty, so callers can read them even when the batch is empty
            // or every order fails.
            var sonuc = new BelgeKayitSonuc();
            sonuc.EklenemeyenKayitlar = new List<int>();
            sonuc.EklenenKayitlar = new List<int>();
            sonuc.VarOlanKayıtlar = new List<int>();

            // One stock-line helper is shared by every order and line of the batch.
            BllStline _bllStLine = new BllStline();

            // Fatura numarası 16 karaktere kısaltılarak kaydedilir: var olan faturalar da kısaltılmış numarayla aranır
            siparisVeDetaylari.Where(a => a.FisBaslik.Ficheno?.Length > 16).ToList().ForEach(a => a.FisBaslik.Ficheno = a.FisBaslik.Ficheno.Substring(0, 16));
            // The numbers are collected after shortening, so the lookup below matches invoices
            // stored with the shortened number. A null Ficheno stays in this list as null.
            List<string> eklenecekFaturaFisNumaralari = siparisVeDetaylari.Select(a => a.FisBaslik.Ficheno).ToList();

            // Existing invoices are loaded once for the whole batch. Invoices added inside the
            // loop are never added to varOlanlar, so two orders in the same batch with the same
            // number are not detected against each other.
            var varOlanlar = new BllInvoice().GetAll().Where(a => eklenecekFaturaFisNumaralari.Contains(a.Ficheno)).ToList();

            foreach (EntOrdficheWithDetails siparis in siparisVeDetaylari)
            {
                // ToplamlariGetir also fills default Amount, Price and Vat on the detail lines.
                // The Totaldepozito sum below relies on this when it reads Price.Value and
                // Amount.Value.
                var toplamlar = ToplamlariGetir(siparis.FisDetaylar);

                // Computed totals overwrite whatever the header carried. Nettotal includes VAT and
                // Grosstotal removes it again, so Grosstotal equals the sum of Linenet. For lines
                // with Linenet 100 and 50 and Vatamnt 20 and 10: Nettotal is 180, Totalvat 30,
                // Grosstotal 150.
                siparis.FisBaslik.Nettotal = toplamlar.NetToplam;
                siparis.FisBaslik.Grosstotal = toplamlar.NetToplam - toplamlar.KdvToplam;
                siparis.FisBaslik.Totaldiscounted = toplamlar.IndirimliToplam;
                siparis.FisBaslik.Totaldiscounts = toplamlar.IskontoToplam;
                siparis.FisBaslik.Totalvat = toplamlar.KdvToplam;

                // Empty orders are skipped here, after their header totals were already written.
                if (siparis.FisDetaylar.Count > 0)
                {
                    try
                    {
                        var fatura = siparis.FisBaslik;


                        // Takes the first risk record for the order's client, or a new empty
                        // LgClrnums when none exists. This way the Affectrisk check and the later
                        // risk update both receive an object.
                        var riskBilgileri = new BllClrnums().GetAll(a => a.Clcardref == fatura.Clientref).FirstOrDefault() ?? new LgClrnums();
                        // An order counts as existing only when a loaded invoice matches both the
                        // shortened Ficheno and the incoming header Trcode. The same number with a
                        // different Trcode is inserted as a new invoice.
                        if (varOlanlar.Where(a => a.Ficheno == fatura.Ficheno && a.Trcode == fatura.Trcode).ToList().Count < 1)
                        {

                            // These are the defaults for any incoming Trcode the branches below
                            // don't handle, including null: Grpcode 2, stored Trcode 8, header io
                            // code 3, line io code 4, eStatus 0 and sign 0.
                            short Grpcode = 2;
                            short Trcode = 8;
                            short eStatus = 0;
                            short fisIoCode = 3;
                            short satirIoCode = 4;
                            short cariTrCode = 38;
                            short sign = 0;

                            // This is a separate if. Since 1 matches none of the conditions that
                            // follow, the else-if chain leaves these values unchanged.
                            if (siparis.FisBaslik.Trcode == 1)
                            {//satış ise
                                Grpcode = 1;
                                Trcode = 1;
                                eStatus = 12;
                                fisIoCode = 1;
                                cariTrCode = 31;
                                sign = 1;
                                satirIoCode = 1;
                            }
                            // Trcodes 2 and 3 keep Grpcode 2 but take the same io codes, eStatus
                            // and sign as 1. Trcodes 6 and 7 change only Trcode (and Grpcode for
                            // 6), so they keep io codes 3/4, eStatus 0 and sign 0. cariTrCode is
                            // 30 plus the Trcode for 1, 2, 3, 6 and 7, and 38 otherwise.
                            if (siparis.FisBaslik.Trcode == 2)
                            {
                                Trcode = 2;
                                eStatus = 12;
                                fisIoCode = 1;
                                cariTrCode = 32;
                                sign = 1;
                                satirIoCode = 1;
                            }
                            else if (siparis.FisBaslik.Trcode == 3)
                            {
                                Trcode = 3;
                                fisIoCode = 1;
                                satirIoCode = 1;
                                eStatus = 12;
                                cariTrCode = 33;
                                sign = 1;
                            }
                            else if (siparis.FisBaslik.Trcode == 6)
                            {//Satış iadesi
                                Grpcode = 1;
                                Trcode = 6;
                                cariTrCode = 36;
                            }
                            else if (siparis.FisBaslik.Trcode == 7)
                            {//alış iadesi
                                Trcode = 7;
                                cariTrCode = 37;
                            }
                            // A missing header date falls back to the current time, both for this
                            // time value and for Date and Docdate below.
                            DateTime irsaliyeZ = fatura.Date ?? DateTime.Now;
                            int Second = irsaliyeZ.Second;
                            int Minute2 = irsaliyeZ.Minute;
                            int Hour2 = irsaliyeZ.Hour;
                            // Packs the time of day into one integer: hour times 2^24, minute
                            // times 2^16 and second times 2^8, leaving the low byte zero. For
                            // 14:30:15 this gives 234881024 + 1966080 + 3840 = 236850944.
                            int irsaliyeTime = Hour2 * 65536 * 256 + Minute2 * 65536 + Second * 256;
                            // Nullable header values become 0 or empty strings, and fields with no
                            // counterpart in the order get constants. Affectrisk is 0 when the
                            // risk record's Risktypes1 equals 1, otherwise 1; it later decides
                            // whether client risk is updated. Genexp1 to 4 longer than 47
                            // characters become the first 47 plus three dots, so 60 characters
                            // become 50. An empty Genexp4 becomes null. Totaldepozito sums Price
                            // times Amount over Linetype 5 lines: price 2.5 and amount 4 give 10.
                            // Trnet falls back to Nettotal.
                            LgInvoice invoice = new LgInvoice
                            {
                                Grpcode = Grpcode,
                                Trcode = Trcode,
                                Ficheno = !String.IsNullOrEmpty(siparis.FisBaslik.Ficheno) ?
                                siparis.FisBaslik.Ficheno : Guid.NewGuid().ToString("N").Substring(0, 16).ToUpper(),
                                Date = fatura.Date != null ? fatura.Date : DateTime.Now,
                                Time = irsaliyeTime,
                                Docode = fatura.Docode == null ? "" : fatura.Docode,
                                Specode = siparis.FisBaslik.Specode ?? "",
                                Cyphcode = fatura.Cyphcode == null ? "" : fatura.Cyphcode,
                                Clientref = siparis.FisBaslik.Clientref,
                                Recvref = siparis.FisBaslik.Recvref ?? 0,
                                Centerref = 0,
                                Paydefref = fatura.Paydefref == null ? 0 : fatura.Paydefref,
                                Shpagncod = fatura.Shpagncod == null ? "" : fatura.Shpagncod,
                                Shptypcod = fatura.Shptypcod == null ? "" : fatura.Shptypcod,
                                Accountref = 0,
                                Sourceindex = siparis.FisBaslik.Sourceindex == null ? (short)0 : siparis.FisBaslik.Sourceindex,
                                Sourcecostgrp = 0,
                                Cancelled = 0,
                                Accounted = 0,
                                Paidincash = 0,
                                Fromkasa = 0,
                                Entegset = 247,
                                Vat = 18,
                                Adddiscounts = fatura.Adddiscounts ?? 0,

                                Totaldiscounts = fatura.Totaldiscounts,
                                Totaldiscounted = fatura.Totaldiscounted,
                                Totaldepozito = Convert.ToDouble(siparis.FisDetaylar.Where(a => a.Linetype == 5).Select(b => b.Price.Value * b.Amount.Value).Sum()),
                                Addexpenses = 0,
                                Totalexpenses = 0,
                                Distexpense = 0,
                                Totalpromotions = 0,
                                Vatincgross = 0,
                                Totalvat = fatura.Totalvat == null ? 0 : fatura.Totalvat,
                                Grosstotal = fatura.Grosstotal == null ? 0 : fatura.Grosstotal,
                                Nettotal = fatura.Nettotal == null ? 0 : fatura.Nettotal,
                                Genexp1 = fatura.Genexp1 != null ? fatura.Genexp1.Length > 47 ? fatura.Genexp1.Substring(0, 47) + "..." : fatura.Genexp1 : null,
                                Genexp2 = fatura.Genexp2 != null ? fatura.Genexp2.Length > 47 ? fatura.Genexp2.Substring(0, 47) + "..." : fatura.Genexp2 : null,
                                Genexp3 = fatura.Genexp3 != null ? fatura.Genexp3.Length > 47 ? fatura.Genexp3.Substring(0, 47) + "..." : fatura.Genexp3 : null,
                                Genexp4 = !String.IsNullOrEmpty(fatura.Genexp4) ? fatura.Genexp4.Length > 47 ? fatura.Genexp4.Substring(0, 47) + "..." : fatura.Genexp4 : null,
                                Interestapp = 0,
                                Trcurr = fatura.Trcurr == null ? 0 : fatura.Trcurr,
                                Trrate = fatura.Trrate == null ? 0 : fatura.Trrate,
                                Trnet = fatura.Trnet == null ? fatura.Nettotal : fatura.Trnet,
                                Reportrate = fatura.Reportrate ?? 0,
                                Reportnet = fatura.Reportnet ?? 0,
                                Onlyonepayline = 0,
                                Kastransref = 0,
                                Printcnt = 0,
                                Gvatinc = 0,
                                Branch = fatura.Branch ?? 0,
                                Department  = fatura.Department ?? 0,
                                Accficheref = 0,
                                Addexpaccref = 0,
                                Addexpcentref = 0,
                                Decprdiff = 0,
                                CapiblockCreatedby = 1,
                                CapiblockCreadeddate = DateTime.Now,
                                CapiblockCreatedhour = Int16.Parse(DateTime.Now.Hour.ToString()),
                                CapiblockCreatedmin = Int16.Parse(DateTime.Now.Minute.ToString()),
                                CapiblockCreatedsec = Int16.Parse(DateTime.Now.Second.ToString()),
                                CapiblockModifiedby = 0,
                                CapiblockModifiedhour = 0,
                                CapiblockModifiedmin = 0,
                                CapiblockModifiedsec = 0,
                                Salesmanref = fatura.Salesmanref,
                                Cancelledacc = 0,
                                Tracknr = "",
                                Lineexctyp = fatura.Lineexctyp == null ? (short)0 : fatura.Lineexctyp,
                                Tradinggrp = fatura.Tradinggrp == null ? "" : fatura.Tradinggrp,
                                Genexctyp = Int16.Parse("2"),
                                Textinc = 0,
                                Siteid = 0,
                                Recstatus = 1,
                                Orglogicref = 0,
                                Factorynr = fatura.Factorynr ?? 0,
                                Wfstatus = 0,
                                Shipinforef = fatura.Shipinforef ?? 0,
                                Distorderref = 0,
                                Sendcnt = 0,
                                Dlvclient = 0,
                                Costofsalefcref = 0,
                                Opstat = 0,
                                Doctrackingnr = "",
                                Totaladdtax = 0,
                                Paymenttype = 0,
                                Infidx = 0,
                                Accountedcnt = 0,
                                Orglogoid = "",
                                Fromexim = 0,
                                Frgtypcod = "",
                                Eximfctype = 0,
                                Fromordwithpay = 0,
                                Wflowcrdref = 0,
                                Status = 0,
                                Deductionpart1 = 2,
                                Deductionpart2 = 3,
                                Totalexaddtax = 0,
                                Exaccounted = 0,
                                Frombank = 0,
                                Bntransref = 0,
                                Affectcollatrl = 0,
                                Grpfirmtrans = 0,
                                Affectrisk = riskBilgileri != null ? riskBilgileri.Risktypes1 == 1 ? (short)0 : (short)1 : (short)1,
                                Controlinfo = 0,
                                Postransferinfo = 0,
                                Taxfreechx = 0,
                                Passportno = "",
                                Creditcardno = "",
                                Ineffectivecost = 0,
                                Reflected = 0,
                                Reflaccficheref = 0,
                                Cancelledreflacc = 0,
                                Creditcardnum = "",
                                Approve = 0,
                                Cantcrededuct = 0,
                                Entrust = 0,
                                Docdate = fatura.Date != null ? fatura.Date : DateTime.Now,
                                Einvoice = 0,
                                Profileid = 0,
                                Guid = Guid.NewGuid().ToString(),
                                Estatus = eStatus,
                                Edescription = "",
                                Eduration = 0,
                                Edurationtype = 0,
                                Devir = 0,
                                Distadjpriceufrs = 0,
                                Cosfcrefufrs = 0,
                                Globalid = "",
                                Totalservices = 0,
                                Fromleasing = 0,
                                Cancelexp = "",
                                Undoexp = "",
                                Vatexceptreason = "",
                                Campaigncode = "",
                                Canceldespsinv = 0,
                                Fromexchdiff = 0,
                                Eximvat = 0,
                                Serialcode = "",
                                Appcldeductlim = 0,
                                Einvoicetyp = 0,
                                Vatexceptcode = "",
                                Offerref = 0,
                                Ataxexceptreason = "",
                                Ataxexceptcode = "",
                                Fromstaffotherex = 0,
                                Nocalculate = 0,
                                Insteadofdesp = siparis.FisBaslik.Insteadofdesp ?? 0,
                                Okcfiche = 0,
                                Frgtypdesc = "",
                                Markref = 0,
                                Delivercode = "",
                                Projectref = siparis.FisBaslik.Projectref ?? 0,
                            };
                            // The header number was already shortened at the start and the
                            // generated fallback is 16 characters long. This check therefore only
                            // caps the stored value at 16 characters.
                            if (invoice.Ficheno.Length > 16)
                            {
                                invoice.Ficheno = invoice.Ficheno.Substring(0, 16);
                            }
                            // A Guid supplied on the order replaces the one generated in the
                            // initializer.
                            if (!String.IsNullOrEmpty(siparis.FisBaslik.Guid))
                            {
                                invoice.Guid = siparis.FisBaslik.Guid;
                            }
                            // This date is passed to the payment transaction. The current time is
                            // used when the header has none.
                            DateTime Pofferbegdt = (siparis.FisBaslik.Pofferbegdt ?? DateTime.Now);
                            // The insert has to come first. invoice.Logicalref is read right after
                            // it and passed as the parent reference to the stock fiche, the client
                            // and payment transactions and every stock line.
                            new BllInvoice().Add(invoice); //- Fatura Kaydı

                            //Stok Fişi Oluşturma işlemi
                            var stokFisi = new LgStfiche()
                            {
                                Logicalref = 0,
                                Reportrate = invoice.Reportrate,
                            };
                            // A stock fiche is created only when at least one line has a positive
                            // Stockref. Otherwise stokFisi keeps Logicalref 0 and the invoice's
                            // Reportrate, and the stock lines receive those values.
                            if (siparis.FisDetaylar.Where(a => a.Stockref > 0).ToList().Count > 0)
                            {
                                // Geçici Stok Fişi Oluşturma
                                BllStfiche _stFiche = new BllStfiche();

                                // The returned fiche replaces the placeholder, so its Logicalref
                                // and Reportrate feed every stock line below.
                                stokFisi = _stFiche.StokFisiEkle(siparis, "", Grpcode, fisIoCode, invoice.Logicalref, 1, 1, Trcode, invoice.Sourceindex.Value, 0, 0, invoice.Ficheno);
                            }

                            //// Stok Fişi -----

                            if(invoice.Clientref > 0)
                            {
                                //Cari Hareket
                                BllClfLine _clfline = new BllClfLine();
                                _clfline.CariHareketEkle(Convert.ToDouble(fatura.Nettotal), invoice.Clientref.Value, cariTrCode, invoice.Logicalref, invoice.Ficheno, invoice.Genexp4 ?? "", 4, "", 0, 0, sign, 0, fatura.Salesmanref ?? 0, DateTime.Now, Convert.ToDouble(fatura.Trnet), invoice.Affectrisk, "", "", "", 0, "");
                                //Cari Hareket


                                //Ödeme Hareketi Dairesi
                                BllPaytrans _bllPaytrans = new BllPaytrans();
                                // The exchange rate falls back to 1 when the invoice has no
                                // Trrate. sign is 1 for Trcodes 1, 2 and 3 and 0 for all others.
                                _bllPaytrans.OdemeHareketEkle(invoice.Clientref.Value, (short)4, Trcode, Convert.ToDouble(fatura.Nettotal), invoice.Logicalref, 0, 0, 0, "", sign, (double)(invoice.Trrate != null ? invoice.Trrate.Value : 1), 1, DateTime.Now, Pofferbegdt, invoice.Trcurr);
                                //Ödeme Hareketi Dairesi

                                //Risk Belge Tavan Tutarı Hesaplama
                                if (invoice.Affectrisk == 0)
                                {
                                    // The flag is 1 when satirIoCode kept its default 4, which is
                                    // every Trcode except 1, 2 and 3; it is 0 for those three. The
                                    // round trip through a string only converts the int to a
                                    // short.
                                    int sayi = satirIoCode == 4 ? 1 : 0;
                                    short risk = short.Parse(sayi.ToString());
                                    // The record updated is the one read before the invoice was
                                    // built, or the empty default when the client had none. The
                                    // amount is the computed Nettotal.
                                    new BllClrnums().riskBilgileriGuncelle(riskBilgileri, Convert.ToDouble(fatura.Nettotal), risk, 1, 2);
                                }
                            }


                            //Risk Belge Tavan Tutarı Hesaplama


                            short satirNo = 0;
                            // satirNo numbers every line written, including discount lines. A
                            // product line with two discounts therefore uses three consecutive
                            // numbers.
                            foreach (LsSiparisDetay detay in siparis.FisDetaylar)
                            {
                                // Every line takes the invoice's salesman, overwriting any value
                                // already on the detail.
                                detay.Salesmanref = invoice.Salesmanref;
                                satirNo += 1;
                                short linetype = 0;
                                var stokHareketSignValue = satirIoCode;
                                // Per-line defaults: the stock sign comes from satirIoCode, and
                                // the fiche reference comes from the stock fiche, which is 0 when
                                // none was created.
                                int stfichaid = stokFisi.Logicalref;
                                // A negative Stockref marks a service line. It is written as line
                                // type 4 with the positive reference, no stock sign and no stock
                                // fiche link; for Stockref -25 the line is stored with 25. The
                                // sign change stays on the caller's detail object.
                                if (detay.Stockref < 0)
                                { //HİZMET HAREKETİ EĞER STOCKREF BİLGİSİ -1 İSE OLUŞUR ÇÜNKÜ
                                    linetype = 4;
                                    detay.Stockref = detay.Stockref * -1;
                                    stokHareketSignValue = 0;
                                    stfichaid = 0;
                                }
                                // A line with Siteid 1 and a 100 percent first discount becomes
                                // line type 1. This also keeps the Isk.1 discount line below from
                                // being written for it.
                                if (detay.Siteid == 1 && detay.Discount1 == 100)
                                {
                                    linetype = 1;
                                }
                                // An incoming Linetype above 3 overrides both cases above, because
                                // it is checked last.
                                if (detay.Linetype > 3)
                                {
                                    linetype = detay.Linetype.Value;
                                }

                                // Writes the main line. Its returned Logicalref becomes the parent
                                // reference of the discount lines below.
                                var stokHareketi = _bllStLine.StokHareketEkle(detay, Convert.ToDouble(stokFisi.Reportrate), satirNo, stfichaid,
                                    invoice.Logicalref, 0, invoice.Clientref.GetValueOrDefault(), linetype, 1,
                                    invoice.Trcode.Value
                                    , invoice.Sourceindex.Value, 0, stokHareketSignValue
                                    , siparis.FisDetaylar, fatura, 0, 0, 0, true);

                                // A Logicalref of -1 from StokHareketEkle skips every discount
                                // line for this detail, and the loop moves on to the next one.
                                if (stokHareketi.Logicalref != -1)
                                {
                                    // Each discount percentage becomes its own type 2 line linked
                                    // to the main line. The same detay object is reused: stock,
                                    // VAT and unit fields are cleared and a new Guid is set before
                                    // each write. Later discount lines therefore start from these
                                    // cleared values.
                                    if (detay.Discount1 > 0 && linetype != 1)
                                    {

                                        #region ISKONTO 1
                                        satirNo += 1;
                                        detay.Stockref = 0;
                                        detay.Vat = 0;
                                        detay.Uomref = 0;
                                        detay.Usref = 0;
                                        detay.Uinfo1 = 0;
                                        detay.Uinfo2 = 0;
                                        detay.Uinfo3 = detay.Uinfo3 != null ? detay.Uinfo3 : 0;
                                        detay.Uinfo4 = detay.Uinfo4 != null ? detay.Uinfo4 : 0;
                                        detay.Uinfo5 = detay.Uinfo5 != null ? detay.Uinfo5 : 0;
                                        detay.Uinfo6 = detay.Uinfo6 != null ? detay.Uinfo6 : 0;
                                        detay.Uinfo7 = detay.Uinfo7 != null ? detay.Uinfo7 : 0;
                                        detay.Uinfo8 = detay.Uinfo8 != null ? detay.Uinfo8 : 0;
                                        detay.Grossuinfo1 = detay.Grossuinfo1 != null ? detay.Grossuinfo1 : 0;
                                        detay.Grossuinfo2 = detay.Grossuinfo2 != null ? detay.Grossuinfo2 : 0;
                                        detay.Prcurr = 0;
                                        detay.Trcurr = 0;
                                        detay.Lineexp = "Isk.1";
                                        detay.Guid = System.Guid.NewGuid().ToString();
                                        _bllStLine.StokHareketEkle(detay, Convert.ToDouble(stokFisi.Reportrate), satirNo, stfichaid,
                                   invoice.Logicalref, stokHareketi.Logicalref, invoice.Clientref.GetValueOrDefault(), 2, 1,
                                   invoice.Trcode.Value
                                   , invoice.Sourceindex.Value, 0, stokHareketSignValue
                                   , siparis.FisDetaylar, fatura, 0, 0, 0, true);
                                        #endregion

                                    }
                                    // From here on, each discount line carries a price already
                                    // reduced by the previous percentage, with Discount1 holding
                                    // the current one. With Price 100 and discounts 10, 5 and 2:
                                    // Isk.1 has price 100 at 10, Isk.2 has 90 at 5, Isk.3 has 85.5
                                    // at 2.
                                    if (detay.Discount2 > 0)
                                    {
                                        #region ISKONTO 2
                                        satirNo += 1;
                                        detay.Stockref = 0;
                                        detay.Vat = 0;
                                        detay.Uomref = 0;
                                        detay.Usref = 0;
                                        detay.Uinfo1 = 0;
                                        detay.Uinfo2 = 0;
                                        detay.Uinfo3 = detay.Uinfo3 != null ? detay.Uinfo3 : 0;
                                        detay.Uinfo4 = detay.Uinfo4 != null ? detay.Uinfo4 : 0;
                                        detay.Uinfo5 = detay.Uinfo5 != null ? detay.Uinfo5 : 0;
                                        detay.Uinfo6 = detay.Uinfo6 != null ? detay.Uinfo6 : 0;
                                        detay.Uinfo7 = detay.Uinfo7 != null ? detay.Uinfo7 : 0;
                                        detay.Uinfo8 = detay.Uinfo8 != null ? detay.Uinfo8 : 0;
                                        detay.Grossuinfo1 = detay.Grossuinfo1 != null ? detay.Grossuinfo1 : 0;
                                        detay.Grossuinfo2 = detay.Grossuinfo2 != null ? detay.Grossuinfo2 : 0;
                                        detay.Prcurr = 0;
                                        detay.Trcurr = 0;
                                        // The reduction uses Discount1, which after an earlier
                                        // step holds the previous discount, so the price reduces
                                        // step by step.
                                        detay.Price = detay.Price - ((detay.Price * detay.Discount1) / 100);
                                        detay.Discount1 = detay.Discount2;
                                        detay.Lineexp = "Isk.2";
                                        detay.Guid = System.Guid.NewGuid().ToString();
                                        _bllStLine.StokHareketEkle(detay, Convert.ToDouble(stokFisi.Reportrate), satirNo, stfichaid,
                                   invoice.Logicalref, stokHareketi.Logicalref, invoice.Clientref.GetValueOrDefault(), 2, 1,
                                   invoice.Trcode.Value
                                   , invoice.Sourceindex.Value, 0, stokHareketSignValue
                                   , siparis.FisDetaylar, fatura, 0, 0, 0, true);
                                        #endregion
                                    }
                                    // When Discount2 is zero, Discount1 still holds the first
                                    // discount here, so the price is reduced by it just as in the
                                    // Isk.2 step.
                                    if (detay.Discount3 > 0)
                                    {
                                        satirNo += 1;
                                        #region ISKONTO 3
                                        detay.Stockref = 0;
                                        detay.Vat = 0;
                                        detay.Uomref = 0;
                                        detay.Usref = 0;
                                        detay.Uinfo1 = 0;
                                        detay.Uinfo2 = 0;
                                        detay.Uinfo3 = detay.Uinfo3 != null ? detay.Uinfo3 : 0;
                                        detay.Uinfo4 = detay.Uinfo4 != null ? detay.Uinfo4 : 0;
                                        detay.Uinfo5 = detay.Uinfo5 != null ? detay.Uinfo5 : 0;
                                        detay.Uinfo6 = detay.Uinfo6 != null ? detay.Uinfo6 : 0;
                                        detay.Uinfo7 = detay.Uinfo7 != null ? detay.Uinfo7 : 0;
                                        detay.Uinfo8 = detay.Uinfo8 != null ? detay.Uinfo8 : 0;
                                        detay.Grossuinfo1 = detay.Grossuinfo1 != null ? detay.Grossuinfo1 : 0;
                                        detay.Grossuinfo2 = detay.Grossuinfo2 != null ? detay.Grossuinfo2 : 0;
                                        detay.Prcurr = 0;
                                        detay.Trcurr = 0;
                                        // Price and Discount1 carry over only from steps that were
                                        // actually written, because each step changes them only
                                        // inside its own condition.
                                        detay.Price = detay.Price - ((detay.Price * detay.Discount1) / 100);
                                        detay.Discount1 = detay.Discount3;
                                        detay.Lineexp = "Isk.3";
                                        detay.Guid = System.Guid.NewGuid().ToString();
                                        _bllStLine.StokHareketEkle(detay, Convert.ToDouble(stokFisi.Reportrate), satirNo, stfichaid,
                                   invoice.Logicalref, stokHareketi.Logicalref, invoice.Clientref.GetValueOrDefault(), 2, 1,
                                   invoice.Trcode.Value
                                   , invoice.Sourceindex.Value, 0, stokHareketSignValue
                                   , siparis.FisDetaylar, fatura, 0, 0, 0, true);
                                        #endregion
                                    }
                                    // Same pattern as the earlier steps, continuing from the price
                                    // and Discount1 left by the last discount line written.
                                    if (detay.Discount4 > 0)
                                    {
                                        #region ISKONTO 4
                                        satirNo += 1;
                                        detay.Stockref = 0;
                                        detay.Vat = 0;
                                        detay.Uomref = 0;
                                        detay.Usref = 0;
                                        detay.Uinfo1 = 0;
                                        detay.Uinfo2 = 0;
                                        detay.Uinfo3 = detay.Uinfo3 != null ? detay.Uinfo3 : 0;
                                        detay.Uinfo4 = detay.Uinfo4 != null ? detay.Uinfo4 : 0;
                                        detay.Uinfo5 = detay.Uinfo5 != null ? detay.Uinfo5 : 0;
                                        detay.Uinfo6 = detay.Uinfo6 != null ? detay.Uinfo6 : 0;
                                        detay.Uinfo7 = detay.Uinfo7 != null ? detay.Uinfo7 : 0;
                                        detay.Uinfo8 = detay.Uinfo8 != null ? detay.Uinfo8 : 0;
                                        detay.Grossuinfo1 = detay.Grossuinfo1 != null ? detay.Grossuinfo1 : 0;
                                        detay.Grossuinfo2 = detay.Grossuinfo2 != null ? detay.Grossuinfo2 : 0;
                                        detay.Prcurr = 0;
                                        detay.Trcurr = 0;
                                        detay.Price = detay.Price - ((detay.Price * detay.Discount1) / 100);
                                        detay.Discount1 = detay.Discount4;
                                        detay.Lineexp = "Isk.4";
                                        detay.Guid = System.Guid.NewGuid().ToString();
                                        _bllStLine.StokHareketEkle(detay, Convert.ToDouble(stokFisi.Reportrate), satirNo, stfichaid,
                              invoice.Logicalref, stokHareketi.Logicalref, invoice.Clientref.GetValueOrDefault(), 2, 1,
                              invoice.Trcode.Value
                              , invoice.Sourceindex.Value, 0, stokHareketSignValue
                              , siparis.FisDetaylar, fatura, 0, 0, 0, true);
                                        #endregion
                                    }
                                    // Fifth step; satirNo keeps counting, so its number follows
                                    // the last line written for this detail.
                                    if (detay.Discount5 > 0)
                                    {
                                        #region ISKONTO 5
                                        satirNo += 1;
                                        detay.Stockref = 0;
                                        detay.Vat = 0;
                                        detay.Uomref = 0;
                                        detay.Usref = 0;
                                        detay.Uinfo1 = 0;
                                        detay.Uinfo2 = 0;
                                        detay.Uinfo3 = detay.Uinfo3 != null ? detay.Uinfo3 : 0;
                                        detay.Uinfo4 = detay.Uinfo4 != null ? detay.Uinfo4 : 0;
                                        detay.Uinfo5 = detay.Uinfo5 != null ? detay.Uinfo5 : 0;
                                        detay.Uinfo6 = detay.Uinfo6 != null ? detay.Uinfo6 : 0;
                                        detay.Uinfo7 = detay.Uinfo7 != null ? detay.Uinfo7 : 0;
                                        detay.Uinfo8 = detay.Uinfo8 != null ? detay.Uinfo8 : 0;
                                        detay.Grossuinfo1 = detay.Grossuinfo1 != null ? detay.Grossuinfo1 : 0;
                                        detay.Grossuinfo2 = detay.Grossuinfo2 != null ? detay.Grossuinfo2 : 0;
                                        detay.Prcurr = 0;
                                        detay.Trcurr = 0;
                                        detay.Price = detay.Price - ((detay.Price * detay.Discount1) / 100);
                                        detay.Discount1 = detay.Discount5;
                                        detay.Lineexp = "Isk.5";
                                        detay.Guid = System.Guid.NewGuid().ToString();
                                        _bllStLine.StokHareketEkle(detay, Convert.ToDouble(stokFisi.Reportrate), satirNo, stfichaid,
                                    invoice.Logicalref, stokHareketi.Logicalref, invoice.Clientref.GetValueOrDefault(), 2, 1,
                                    invoice.Trcode.Value
                                    , invoice.Sourceindex.Value, 0, stokHareketSignValue
                                    , siparis.FisDetaylar, fatura, 0, 0, 0, true);
                                        #endregion
                                    }
                                    // Last of the six steps. Afterwards the caller's detay keeps
                                    // the reduced price, the cleared fields and Discount1 equal to
                                    // the last discount written.
                                    if (detay.Discount6 > 0)
                                    {
                                        #region ISKONTO 6
                                        satirNo += 1;
                                        detay.Stockref = 0;
                                        detay.Vat = 0;
                                        detay.Uomref = 0;
                                        detay.Usref = 0;
                                        detay.Uinfo1 = 0;
                                        detay.Uinfo2 = 0;
                                        detay.Uinfo3 = detay.Uinfo3 != null ? detay.Uinfo3 : 0;
                                        detay.Uinfo4 = detay.Uinfo4 != null ? detay.Uinfo4 : 0;
                                        detay.Uinfo5 = detay.Uinfo5 != null ? detay.Uinfo5 : 0;
                                        detay.Uinfo6 = detay.Uinfo6 != null ? detay.Uinfo6 : 0;
                                        detay.Uinfo7 = detay.Uinfo7 != null ? detay.Uinfo7 : 0;
                                        detay.Uinfo8 = detay.Uinfo8 != null ? detay.Uinfo8 : 0;
                                        detay.Grossuinfo1 = detay.Grossuinfo1 != null ? detay.Grossuinfo1 : 0;
                                        detay.Grossuinfo2 = detay.Grossuinfo2 != null ? detay.Grossuinfo2 : 0;
                                        detay.Prcurr = 0;
                                        detay.Trcurr = 0;
                                        detay.Price = detay.Price - ((detay.Price * detay.Discount1) / 100);
                                        detay.Discount1 = detay.Discount6;
                                        detay.Lineexp = "Isk.6";
                                        detay.Guid = System.Guid.NewGuid().ToString();
                                        _bllStLine.StokHareketEkle(detay, Convert.ToDouble(stokFisi.Reportrate), satirNo, stfichaid,
                                    invoice.Logicalref, stokHareketi.Logicalref, invoice.Clientref.GetValueOrDefault(), 2, 1,
                                    invoice.Trcode.Value
                                    , invoice.Sourceindex.Value, 0, stokHareketSignValue
                                    , siparis.FisDetaylar, fatura, 0, 0, 0, true);
                                        #endregion

                                    }
                                }
                            }

                            // Reports the new invoice's Logicalref, not the order's.
                            sonuc.EklenenKayitlar.Add(invoice.Logicalref);

                        }
                        else
                        {
                            // For existing documents the incoming order's own Logicalref is
                            // reported, not that of the matching invoice.
                            sonuc.VarOlanKayıtlar.Add(fatura.Logicalref);
                        }
                    }
                    catch (Exception)
                    {
                        // An exception anywhere in one order's processing records that order here,
                        // and the loop continues with the next order. Orders without a positive
                        // Logicalref are all reported as 0, so such failures can't be told apart
                        // in the list.
                        sonuc.EklenemeyenKayitlar.Add(siparis.FisBaslik.Logicalref > 0 ? siparis.FisBaslik.Logicalref : 0);
                    }

                }
            }
            // Each non-empty order ends up in exactly one of the three lists; empty orders end up
            // in none.
            return sonuc;
        }
        /// <summary>
        /// Header totals come from amounts already on the lines (Vatamnt, Linenet, Distdisc), with
        /// nulls counted as 0. Price and quantity are not used to recompute them.
        /// </summary>
        private ToplamBilgileri ToplamlariGetir(List<LsSiparisDetay> detaylar)
        {
            ToplamBilgileri toplamlar = new ToplamBilgileri();
            foreach (LsSiparisDetay detay in detaylar)
            {
                // Nulls are replaced in place on the caller's lines: Amount 1, Price 0 and Vat 20.
                // These defaults do not enter the sums below but are read by later steps.
                if (detay.Amount == null) { detay.Amount = 1; }
                if (detay.Price == null) { detay.Price = 0; }
                if (detay.Vat == null) { detay.Vat = 20; }

            }

            toplamlar.KdvToplam = detaylar.Select(a => a.Vatamnt ?? 0).Sum();
            // NetToplam adds total VAT to the summed line nets. For an empty list every total is 0
            // and ToplamSatir is 0.
            toplamlar.NetToplam = (detaylar.Select(a => a.Linenet ?? 0).Sum()) + toplamlar.KdvToplam;
            toplamlar.IskontoToplam = detaylar.Select(a => a.Distdisc ?? 0).Sum();
            // The discounted total is the VAT-inclusive net. Distdisc is summed separately into
            // IskontoToplam and is not subtracted here.
            toplamlar.IndirimliToplam = toplamlar.NetToplam;
            toplamlar.ToplamSatir = detaylar.Count;
            return toplamlar;
        }
        #endregion
    }
}
