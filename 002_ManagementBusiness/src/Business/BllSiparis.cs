/*
 * Writes order headers (LgOrfiche) and their lines (LgOrfline) to the database, using the
 * inherited repository for headers and a separate BllSiparisDetay repository for lines.
 * LG_SiparisKaydet is the main path. It totals the incoming lines and builds a fully defaulted
 * header row, then adds it. It then turns each incoming line into one stored line through
 * SiparisDetayEkle, plus one extra line for each positive discount rate. SiparisEkleGuncelle is a
 * lighter add-or-update of a header alone, stamped with the current time. The eklenenGuidler field
 * is state shared across calls on one instance, so a line whose Guid this instance already wrote
 * is skipped.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ManagementBusiness.Business
{
    /// <summary>
    /// Repository for order headers; the inherited Add, Update and GetAll calls below all act on
    /// LgOrfiche rows, while lines are written through BllSiparisDetay.
    /// </summary>
    public class BllSiparis : Repository<LgOrfiche>
    {
        /// <summary>
        /// Adds a new header or updates an existing one, choosing by Logicalref: a positive value
        /// means the row already exists. The lines are only used for totals and are not saved here,
        /// though ToplamlariGetir still fills their defaults and amounts in place. Returns the same
        /// header object it was given.
        /// </summary>
        public LgOrfiche SiparisEkleGuncelle(LgOrfiche siparis, List<LgOrfline> detaylar)
        {
            // One timestamp is taken up front so the date and the separate hour, minute and second
            // fields all describe the same moment.
            var tarih = DateTime.Now;
            // Computed before the branch, so the line objects are defaulted and priced on both
            // paths, even though only the insert path reads the result.
            var toplamlar = ToplamlariGetir(detaylar);

            // Update path: only the modified date and time fields change here; Nettotal and the
            // created stamp keep whatever the caller passed.
            if (siparis.Logicalref > 0)
            {
                siparis.CapiblockModifieddate = tarih;

                // Hour, minute and second are stored as separate shorts beside the date, e.g.
                // 14:05:09 gives 14, 5 and 9.
                siparis.CapiblockModifiedhour = (short)tarih.Hour;
                siparis.CapiblockModifiedmin = (short)tarih.Minute;
                siparis.CapiblockModifiedsec = (short)tarih.Second;
                Update(siparis);
                return siparis;
            }


            siparis.CapiblockCreadeddate = tarih;
            siparis.CapiblockCreatedhour = (short)tarih.Hour;
            siparis.CapiblockCreatedmin = (short)tarih.Minute;
            siparis.CapiblockCreatedsec = (short)tarih.Second;
            // A fiche number comes from GetFisNo only when none was given; any caller-supplied
            // value, including an empty one, is kept.
            siparis.Ficheno ??= GetFisNo();
            // Nettotal includes VAT: it is the sum of line nets plus the VAT total computed above.
            siparis.Nettotal = toplamlar.NetToplam;
            Add(siparis);
            return siparis;
        }
        /// <summary>
        /// GUIDs of lines already written by SiparisDetayEkle on this instance. It lives as long as
        /// the BllSiparis object, so a reused instance refuses to write a line whose Guid it saw in
        /// any earlier call.
        /// </summary>
        private List<String> eklenenGuidler = new List<string>();
        /// <summary>
        /// Totals for entity lines. Unlike the LsSiparisDetay overload, this one prices each line
        /// itself before summing and writes Linenet and Vatamnt back onto the caller's objects.
        /// </summary>
        private ToplamBilgileri ToplamlariGetir(List<LgOrfline> detaylar)
        {
            var sonuc = new ToplamBilgileri();
            foreach (var detay in detaylar)
            {
                // Missing quantity counts as one, a missing price as zero and a missing VAT rate
                // as 20 percent.
                detay.Amount ??= 1;
                detay.Price ??= 0;
                detay.Vat ??= 20;
                // Example: Amount 2 and Price 50 give Linenet 100, and with the default rate of 20
                // the VAT step gives Vatamnt 20.
                detay.Linenet = detay.Amount * detay.Price;
                detay.Linenet = detay.Amount * detay.Price;
                detay.Vatamnt = detay.Linenet * (detay.Vat / 100);
            }
            // Any line whose value is still null contributes zero to each sum.
            sonuc.KdvToplam = detaylar.Select(a => a.Vatamnt ?? 0).Sum();
            // NetToplam includes VAT. Continuing the example with a second line of Amount 1, Price
            // 30 and Vat 10 (Linenet 30, Vatamnt 3): KdvToplam is 23 and NetToplam is 153.
            sonuc.NetToplam = detaylar.Select(a => a.Linenet ?? 0).Sum() + sonuc.KdvToplam;
            // Only lines with Siteid 2 count toward the discount total; their Linenet values are
            // summed as they are.
            sonuc.IskontoToplam = detaylar.Where(a => a.Siteid == 2).Select(a => a.Linenet ?? 0).Sum();
            // Subtracting the VAT back out leaves the plain sum of line nets, 130 in the example
            // above.
            sonuc.IndirimliToplam = sonuc.NetToplam - sonuc.KdvToplam;
            // Counts units, not lines: in the example the quantity total is 3 while ToplamSatir is
            // 2.
            sonuc.ToplamMiktar = detaylar.Select(a => a.Amount ?? 0).Sum();
            sonuc.ToplamSatir = detaylar.Count;
            return sonuc;
        }
        /// <summary>
        /// Supplies the fiche number for new headers in SiparisEkleGuncelle; it reads no stored
        /// data and returns the same literal on every call.
        /// </summary>
        private string GetFisNo()
        {
            return "";
        }

        /// <summary>
        /// Looks up a customer card by its reference for LG_SiparisKaydet. Null or non-positive
        /// references return null without touching the database; an unknown reference also yields
        /// null through FirstOrDefault.
        /// </summary>
        private LgClcard GetLgClcardByLogicalref(int? clientRef)
        {
            if (clientRef == null || clientRef <= 0)
            {
                return null;
            }

            // A short-lived context is opened for this single query and disposed before the method
            // returns, apart from the repository's own data access.
            using (var context = new LogoContext())
            {
                return context.LgClcard
                   .FirstOrDefault(c => c.Logicalref == clientRef);
            }
        }

        /// <summary>
        /// Main save path: writes a header plus all its lines in one pass. Returns the wrapper it
        /// received on success, on an empty line list, or when an order with the same Ficheno and
        /// Trcode already exists; returns null only when an exception is caught. The input header
        /// and lines are modified in place along the way.
        /// </summary>
        public EntOrdficheWithDetails LG_SiparisKaydet(EntOrdficheWithDetails siparisVeDetay)
        {
            // Read before the try block, so a failure in this query reaches the caller instead of
            // being logged. Matching on Ficheno here narrows the duplicate check below to Trcode.
            var eskiSiparisler = GetAll(a => a.Ficheno == siparisVeDetay.FisBaslik.Ficheno).ToList();
            // Everything that writes sits inside this try, so an exception from totalling, adding
            // or updating ends in the catch below.
            try
            {
                // With no lines nothing is written and the input is returned as is; a null list
                // throws inside the try and ends in the catch, returning null.
                if (siparisVeDetay.FisDetaylar.Count > 0)
                {


                    var siparis = siparisVeDetay.FisBaslik;
                    // toplamları burada hesaplayalım
                    var toplamlar = ToplamlariGetir(siparisVeDetay.FisDetaylar);

                    // Header totals are written onto the incoming header first and copied into the
                    // new row later. Grosstotal is Nettotal minus VAT, that is the sum of line
                    // nets; Totaldiscounted equals NetToplam because that overload sets
                    // IndirimliToplam to it.
                    siparis.Nettotal = toplamlar.NetToplam;
                    siparis.Grosstotal = siparis.Nettotal - toplamlar.KdvToplam;
                    siparis.Totaldiscounted = toplamlar.IndirimliToplam;
                    siparis.Totaldiscounts = toplamlar.IskontoToplam;
                    siparis.Totalvat = toplamlar.KdvToplam;
                    // Duplicate guard: header and lines are written only when no stored order has
                    // the same Ficheno and the same Trcode as the input. The comparison uses the
                    // input Trcode, before the 7/8 mapping applied to the new row below.
                    if (eskiSiparisler.Where(a => a.Ficheno == siparis.Ficheno && a.Trcode == siparis.Trcode).ToList().Count < 1)
                    {
                        #region master


                        // Order time comes from the header date, or the current time when it has
                        // no date.
                        var saat = siparis.Date ?? DateTime.Now;
                        var saniye = saat.Second;
                        var dakika = saat.Minute;
                        // Packs the time into one integer: hour into the top byte, minute into the
                        // next, second into the third, low byte zero. Example: 14:35:20 gives
                        // 14*16777216 + 35*65536 + 20*256 = 237179904.
                        var zaman = (saat.Hour * 65536 * 256) + (dakika * 65536) + (saniye * 256);

                        // A new row is built field by field rather than saving the incoming
                        // header, so every column gets an explicit value and nulls become zeros or
                        // empty strings.
                        LgOrfiche _siparis = new LgOrfiche();
                        var _cari = GetLgClcardByLogicalref(siparis.Clientref);

                        // This value is replaced a few lines later by the input Clientref, so the
                        // stored reference is the caller's even when no card matched; the card
                        // itself feeds Insteadofdesp.
                        _siparis.Clientref = _cari?.Logicalref;
                        // Transaction codes 7 and 8 are both stored as 1; any other code is kept,
                        // and a missing code also becomes 1.
                        _siparis.Trcode = siparis.Trcode == 8 || siparis.Trcode == 7 ? short.Parse("1") : siparis.Trcode ?? short.Parse("1");
                        _siparis.Ficheno = siparis.Ficheno ?? "";
                        // An empty fiche number is replaced by the first 16 hex digits of a new
                        // GUID with its dashes removed, so a new header never has an empty
                        // Ficheno.
                        if (_siparis.Ficheno.Length <= 0)
                            _siparis.Ficheno= Guid.NewGuid().ToString().Replace("-", "").Substring(0, 16);
                        _siparis.Date = siparis.Date ?? DateTime.Now;
                        _siparis.Time = zaman;
                        _siparis.Docode = siparis.Docode ?? "";
                        // A missing special code falls back to a fixed value rather than an empty
                        // string, unlike most text fields here.
                        _siparis.Specode = siparis.Specode ?? "Dav";
                        _siparis.Cyphcode = siparis.Cyphcode ?? "";
                        _siparis.Paydefref = siparis.Paydefref ?? 0;
                        _siparis.Shpagncod ??= siparis.Shpagncod ?? "";
                        _siparis.Shptypcod ??= "";
                        _siparis.Clientref = siparis.Clientref;
                        _siparis.Recvref = siparis.Recvref ?? 0;
                        _siparis.Accountref = 0;
                        _siparis.Centerref = 0;
                        _siparis.Sourceindex = siparis.Sourceindex ?? 0;
                        _siparis.Sourcecostgrp = 0;
                        _siparis.Updcurr = siparis.Updcurr ?? 0;


                        _siparis.Adddiscounts = (siparis.Adddiscounts ?? 0);
                        _siparis.Totaldiscounts = siparis.Totaldiscounts;
                        _siparis.Totaldiscounted = siparis.Totaldiscounted;
                        _siparis.Addexpenses = 0;
                        _siparis.Totalexpenses = 0;
                        _siparis.Totalpromotions = 0;
                        _siparis.Totalvat = siparis.Totalvat;
                        _siparis.Grosstotal = siparis.Grosstotal;
                        _siparis.Nettotal = siparis.Nettotal;
                        _siparis.Reportrate = (siparis.Reportrate ?? 0);
                        _siparis.Reportnet = (siparis.Reportnet ?? 0);
                        _siparis.Genexp1 = siparis.Genexp1;
                        _siparis.Genexp2 = siparis.Genexp2 ?? "";
                        _siparis.Genexp3 = siparis.Genexp3 ?? "";
                        _siparis.Genexp4 = siparis.Genexp4 != null ? siparis.Genexp4 : "";
                        _siparis.Genexp5 = "";
                        _siparis.Genexp6 = "";
                        _siparis.Extenref = 0;
                        _siparis.Printcnt = 0;
                        // Branch, Department and Factorynr start at zero and take the input value
                        // only when it is present.
                        _siparis.Branch = 0;
                        if (siparis.Branch != null)
                            _siparis.Branch = siparis.Branch;
                        _siparis.Department = 0;
                        if (siparis.Department != null)
                            _siparis.Department = siparis.Department;
                        // A missing status becomes 1; an explicit 0 is kept for now and rewritten
                        // after the insert below.
                        _siparis.Status = siparis.Status ?? 1;
                        _siparis.CapiblockCreatedby = 1;
                        // The creation stamp uses the current time, not the order date, and each
                        // part reads the clock separately.
                        _siparis.CapiblockCreadeddate = DateTime.Now;
                        _siparis.CapiblockCreatedhour = short.Parse(DateTime.Now.Hour.ToString());
                        _siparis.CapiblockCreatedmin = short.Parse(DateTime.Now.Minute.ToString());
                        _siparis.CapiblockCreatedsec = short.Parse(DateTime.Now.Second.ToString());
                        // Modified fields are zeroed because the row is new.
                        _siparis.CapiblockModifiedby = 0;
                        _siparis.CapiblockModifiedhour = 0;
                        _siparis.CapiblockModifiedmin = 0;
                        _siparis.CapiblockModifiedsec = 0;
                        _siparis.Salesmanref = siparis.Salesmanref ?? 0;
                        _siparis.Lineexctyp = siparis.Lineexctyp ?? 0;
                        _siparis.Tradinggrp = siparis.Tradinggrp == null ? "" : siparis.Tradinggrp;
                        _siparis.Genexctyp = short.Parse("2");
                        _siparis.Textinc = 0;
                        _siparis.Siteid = 0;
                        _siparis.Recstatus = 1;
                        _siparis.Orglogicref = 0;
                        _siparis.Factorynr = 0;
                        if (siparis.Factorynr != null)
                            _siparis.Factorynr = siparis.Factorynr;
                        _siparis.Wfstatus = 0;
                        _siparis.Shipinforef = siparis.Shipinforef ?? 0;
                        _siparis.Custordno = siparis.Custordno == null ? "" : siparis.Custordno;
                        _siparis.Sendcnt = 0;
                        _siparis.Dlvclient = 0;
                        _siparis.Doctrackingnr = "";
                        _siparis.Cancelled = 0;
                        _siparis.Orglogoid = "";
                        _siparis.Offerref = 0;
                        _siparis.Offaltref = 0;
                        _siparis.Typ = 0;
                        _siparis.Altnr = 0;
                        _siparis.Advancepaym = 0;
                        _siparis.Trcurr = siparis.Trcurr ?? 0;
                        _siparis.Trrate = siparis.Trrate ?? 0;
                        // Transaction-currency net falls back to the header's Nettotal computed
                        // above.
                        _siparis.Trnet = siparis.Trnet ?? siparis.Nettotal;
                        _siparis.Paymenttype = siparis.Paymenttype ?? 0;
                        _siparis.Onlyonepayline = 0;
                        _siparis.Opstat = 0;
                        _siparis.Withpaytrans = 0;
                        _siparis.Projectref = siparis.Projectref ?? 0;
                        _siparis.Wflowcrdref = 0;
                        _siparis.Updtrcurr = siparis.Updtrcurr ?? 0;
                        _siparis.Affectcollatrl = 0;
                        _siparis.Revisnr = "";
                        _siparis.Lastrevision = 0;
                        _siparis.Checkamount = 0;
                        _siparis.Slsopprref = 0;
                        _siparis.Slsactref = 0;
                        _siparis.Slscustref = 0;
                        _siparis.Affectrisk = 0;
                        _siparis.Totaladdtax = siparis.Totaladdtax ?? 0;
                        _siparis.Totalexaddtax = 0;
                        _siparis.Approve = 0;
                        _siparis.Checkprice = 0;
                        _siparis.Transferwithpay = 0;
                        _siparis.Fcstatusref = 0;
                        _siparis.Checktotal = 0;
                        // Each header gets a fresh GUID regardless of any Guid on the input.
                        _siparis.Guid=Guid.NewGuid().ToString();
                        _siparis.Cantcrededuct = 0;
                        _siparis.Deductionpart1 = 2;
                        _siparis.Deductionpart2 = 3;
                        _siparis.Globalid = "";
                        _siparis.Defaultfiche = 0;
                        _siparis.Leasingref = 0;
                        _siparis.Campaigncode = "";
                        _siparis.Addexpensesvat = 0;
                        _siparis.Totalexpensesvat = 0;
                        _siparis.Devir = 0;
                        _siparis.Deliverycode = "";
                        _siparis.Einvoicetyp = 0;
                        _siparis.Publicbnaccref = 0;
                        _siparis.Accepteinvpublic = 0;
                        _siparis.Vatexceptcode = "";
                        _siparis.Vatexceptreason = "";
                        // Taken from the customer card looked up above, or zero when no card was
                        // found.
                        _siparis.Insteadofdesp = ( _cari?.Insteadofdesp??0);
                        _siparis.Ataxexceptcode = "";
                        _siparis.Ataxexceptreason = "";
                        _siparis.Taxfreechx = 0;
                        _siparis.Actrenting = 0;
                        _siparis.Adddiscountsvat = 0;
                        _siparis.Notifycrdref = 0;
                        _siparis.Payerid = "";
                        _siparis.Payertype = 0;
                        _siparis.Cmpaymenttotal = 0;
                        _siparis.Cmprice = 0;
                        _siparis.Cmshippedtotal = 0;
                        _siparis.Cmexp = "";
                        _siparis.Commitment = 0;
                        _siparis.Cmtotal = 0;
                        _siparis.Cmshippedamount = 0;
                        _siparis.Cmtype = 0;
                        _siparis.Cmamount = 0;
                        _siparis.Einvoice = 0;

                        // Lines are written only when the repository Add reports a positive
                        // result; otherwise the method ends returning the input wrapper.
                        if (Add(_siparis) > 0)
                        {
                            // A header saved with status 0 is updated to status 1 with a second
                            // write; other status values stay as stored.
                            if (_siparis.Status == 0)
                            {

                                _siparis.Status = short.Parse("1");
                                Update(_siparis);
                            }
                            #endregion

                            // Line numbers count every stored line, discount lines included, so
                            // one goods line with two discounts uses three consecutive numbers.
                            short satirNo = 0;
                            // Distinct drops repeated entries, as judged by the line type's
                            // equality, before numbering, so a repeated entry is neither numbered
                            // nor written.
                            var detay = siparisVeDetay.FisDetaylar.Distinct().ToList();
                            // These defaults change the incoming header only; lines take their
                            // client, salesman and status from the stored row _siparis.
                            if (siparis.Clientref == null)
                                siparis.Clientref = -1;
                            if (_siparis.Salesmanref == null)
                            {
                                _siparis.Salesmanref = 0;
                            }

                            if (siparis.Status == null)
                                siparis.Status = 1;
                            foreach (var item in detay)
                            {
                                // Incremented before each write, so numbering starts at 1.
                                satirNo++;
                                short satirTipi = 0;

                                // Line type is chosen by three checks in order, each later match
                                // overriding earlier ones: a negative Stockref marks type 4 and is
                                // flipped positive, Siteid 1 gives type 1, Linetype 5 forces type
                                // 0. Example: Stockref -12 with Siteid 1 ends as type 1 with
                                // Stockref 12.
                                if ((item.Stockref ?? 0) < 0)
                                {
                                    satirTipi = 4;
                                    item.Stockref = (item.Stockref ?? 0) * -1;

                                }
                                if ((item.Siteid ?? 0) == 1)
                                    satirTipi = 1;

                                if ((item.Linetype ?? 0) == 5)
                                    satirTipi = 0;
                                // Writes the main line with no parent and affectRisk 0; the result
                                // is the new line's Logicalref, or -1 when its Guid was already
                                // written by this instance.
                                int detayRef = SiparisDetayEkle(item, satirTipi, _siparis, 0, satirNo, 0);

                                // Discount lines are added only after a main line was actually
                                // written, so a skipped duplicate gets no discount lines either.
                                if (detayRef is not -1)
                                {
                                    // First discount line, not added for type 1 lines. The same
                                    // item object is reused as the source: stock, unit and
                                    // currency fields are cleared and a new Guid is set so
                                    // SiparisDetayEkle does not reject it as a repeat. These
                                    // changes stay on the caller's line object.
                                    if (item.Discount1 > 0 && satirTipi != 1)
                                    {
                                        satirNo++;
                                        item.Stockref = 0;
                                        item.Vat = 0;
                                        item.Uomref = 0;
                                        item.Usref = 0;
                                        item.Uinfo1 = 0;
                                        item.Uinfo2 = 0;
                                        item.Uinfo3 = 0;
                                        item.Uinfo4 = 0;
                                        item.Prcurr = 0;
                                        item.Trcurr = 0;
                                        item.Lineexp = "Isk.1";
                                        item.Guid = Guid.NewGuid().ToString();
                                        // Type 2 rows take the default branch of SiparisDetayEkle,
                                        // which stores Amount*Price*Discount1/100 as the line
                                        // total; the main line's Logicalref goes in as parent and
                                        // affectRisk is 1.
                                        SiparisDetayEkle(item, 2, _siparis, detayRef, satirNo, 1);
                                    }
                                    // Further discounts chain: before each one the price is cut by
                                    // the rate still in Discount1, then that field takes the next
                                    // rate, so each discount applies to the reduced price.
                                    // Example: Amount 2, Price 100, Discount1 10, Discount2 5 give
                                    // an Isk.1 total of 20; Price then becomes 90 and Isk.2 totals
                                    // 2*90*5/100 = 9. Unlike the first, this block also runs for
                                    // type 1 lines.
                                    if (item.Discount2 > 0)
                                    {
                                        satirNo++;
                                        item.Stockref = 0;
                                        item.Vat = 0;
                                        item.Uomref = 0;
                                        item.Usref = 0;
                                        item.Uinfo1 = 0;
                                        item.Uinfo2 = 0;
                                        item.Uinfo3 = 0;
                                        item.Uinfo4 = 0;
                                        item.Prcurr = 0;
                                        item.Trcurr = 0;
                                        // Discount1 still holds the previous rate here, so the
                                        // order of these two statements matters.
                                        item.Price = item.Price - (item.Price * item.Discount1) / 100;
                                        item.Discount1 = item.Discount2;
                                        item.Lineexp = "Isk.2";
                                        item.Guid = Guid.NewGuid().ToString();
                                        SiparisDetayEkle(item, 2, _siparis, detayRef, satirNo, 1);
                                    }
                                    // Same chaining for the third rate: continuing the example,
                                    // Price 90 with Discount1 5 becomes 85.5 before the third rate
                                    // is applied.
                                    if (item.Discount3 > 0)
                                    {
                                        satirNo++;
                                        item.Stockref = 0;
                                        item.Vat = 0;
                                        item.Uomref = 0;
                                        item.Usref = 0;
                                        item.Uinfo1 = 0;
                                        item.Uinfo2 = 0;
                                        item.Uinfo3 = 0;
                                        item.Uinfo4 = 0;
                                        item.Prcurr = 0;
                                        item.Trcurr = 0;
                                        item.Price = item.Price - (item.Price * item.Discount1) / 100;
                                        item.Discount1 = item.Discount3;
                                        item.Lineexp = "Isk.3";
                                        item.Guid = Guid.NewGuid().ToString();
                                        SiparisDetayEkle(item, 2, _siparis, detayRef, satirNo, 1);
                                    }
                                    // Rates 4 to 6 follow the same pattern; they are not defaulted
                                    // anywhere, so a null rate compares false and adds no line.
                                    if (item.Discount4 > 0)
                                    {
                                        satirNo++;
                                        item.Stockref = 0;
                                        item.Vat = 0;
                                        item.Uomref = 0;
                                        item.Usref = 0;
                                        item.Uinfo1 = 0;
                                        item.Uinfo2 = 0;
                                        item.Uinfo3 = 0;
                                        item.Uinfo4 = 0;
                                        item.Prcurr = 0;
                                        item.Trcurr = 0;
                                        item.Price = item.Price - (item.Price * item.Discount1) / 100;
                                        item.Discount1 = item.Discount4;
                                        item.Lineexp = "Isk.4";
                                        item.Guid = Guid.NewGuid().ToString();
                                        SiparisDetayEkle(item, 2, _siparis, detayRef, satirNo, 1);
                                    }
                                    if (item.Discount5 > 0)
                                    {
                                        satirNo++;
                                        item.Stockref = 0;
                                        item.Vat = 0;
                                        item.Uomref = 0;
                                        item.Usref = 0;
                                        item.Uinfo1 = 0;
                                        item.Uinfo2 = 0;
                                        item.Uinfo3 = 0;
                                        item.Uinfo4 = 0;
                                        item.Prcurr = 0;
                                        item.Trcurr = 0;
                                        item.Price = item.Price - (item.Price * item.Discount1) / 100;
                                        item.Discount1 = item.Discount5;
                                        item.Lineexp = "Isk.5";
                                        item.Guid = Guid.NewGuid().ToString();
                                        SiparisDetayEkle(item, 2, _siparis, detayRef, satirNo, 1);
                                    }
                                    if (item.Discount6 > 0)
                                    {
                                        satirNo++;
                                        item.Stockref = 0;
                                        item.Vat = 0;
                                        item.Uomref = 0;
                                        item.Usref = 0;
                                        item.Uinfo1 = 0;
                                        item.Uinfo2 = 0;
                                        item.Uinfo3 = 0;
                                        item.Uinfo4 = 0;
                                        item.Prcurr = 0;
                                        item.Trcurr = 0;
                                        item.Price = item.Price - (item.Price * item.Discount1) / 100;
                                        item.Discount1 = item.Discount6;
                                        item.Lineexp = "Isk.6";
                                        item.Guid = Guid.NewGuid().ToString();
                                        SiparisDetayEkle(item, 2, _siparis, detayRef, satirNo, 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging has its own try, so an error while writing the log cannot escape; such
                // an error is discarded.
                try
                {
                    var er = ex.Message;
                    if (ex.InnerException != null)
                        er += " - " + ex.InnerException.Message;
                    var hataSatiri = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                    // Fixed log folder, created on demand.
                    DirectoryInfo dirInfo = new DirectoryInfo("c:\\Cytebex\\HataKodlari");

                    if (!dirInfo.Exists) dirInfo.Create();
                    // The exception object is serialized to indented JSON with Newtonsoft.Json.
                    var exData = Newtonsoft.Json.JsonConvert.SerializeObject(ex, Newtonsoft.Json.Formatting.Indented);
                    // FileMode.Create truncates the file each time, so it holds only the most
                    // recent failure.
                    StreamWriter wr = new StreamWriter(new FileStream("c:\\Cytebex\\HataKodlari\\ExSiparisDetay", FileMode.Create, FileAccess.Write));
                    wr.Write(exData);
                    wr.Close();
                }
                catch (Exception exx)
                {
                }

                // Null signals failure to the caller. Rows already added before the exception,
                // such as the header or earlier lines, are not removed here.
                return null;
            }
            // Reached on success and also when nothing was written: an empty line list, a
            // duplicate order, or a non-positive Add result.
            return siparisVeDetay;
        }
        /// <summary>
        /// Builds and stores one order line from an incoming line and the stored header. satirTipi
        /// selects the pricing branch: 0, 1 and 4 are priced goods lines, any other value is a
        /// discount line. Returns the new Logicalref, or -1 without writing when this instance
        /// already stored the same Guid.
        /// </summary>
        private int SiparisDetayEkle(LsSiparisDetay detay, short satirTipi, LgOrfiche siparisBaslik, int parentSatirID, short lineNumber, short affectRisk)
        {
            // Checked against eklenenGuidler, which only this method fills, after its own Add
            // call.
            if (eklenenGuidler.Where(a => a == detay.Guid).ToList().Count < 1)
            {

                // Defaults are written onto the caller's object, so the discount checks in
                // LG_SiparisKaydet see zeros rather than nulls for the first three rates.
                detay.Discount1 ??= 0;
                detay.Discount2 ??= 0;
                detay.Discount3 ??= 0;
                detay.Amount ??= 1;
                detay.Price ??= 0;
                var _detay = new LgOrfline();


                // Lines share the header's packed time, computed the same way as in
                // LG_SiparisKaydet.
                var saat = siparisBaslik.Date ?? DateTime.Now;
                var saniye = saat.Second;
                var dakika = saat.Minute;
                var zaman = (saat.Hour * 65536 * 256) + (dakika * 65536) + (saniye * 256);




                _detay.Stockref = detay.Stockref;

                // Links the line to its header; LG_SiparisKaydet adds the header before building
                // any line.
                _detay.Ordficheref = siparisBaslik.Logicalref;
                _detay.Clientref = siparisBaslik.Clientref ?? 0;
                _detay.Linetype = satirTipi;
                _detay.Prevlineref = 0;
                _detay.Prevlineno = 0;
                _detay.Detline = 0;
                _detay.Lineno = lineNumber;
                _detay.Trcode = siparisBaslik.Trcode;
                _detay.Date = siparisBaslik.Date;
                _detay.Time = zaman;
                _detay.Globtrans = 0;
                _detay.Globtrans = detay.Globtrans ?? 0;
                _detay.Calctype = 0;
                _detay.Centerref = 0;
                _detay.Accountref = 0;
                _detay.Vataccref = 0;
                _detay.Vatcenterref = 0;
                _detay.Praccref = 0;
                _detay.Prcenterref = 0;
                _detay.Prvataccref = 0;
                _detay.Prvatcenref = 0;
                _detay.Promref = 0;
                _detay.Specode = detay.Specode ?? "";
                _detay.Delvrycode = "";
                _detay.Trcurr = 0;
                _detay.Trrate = 0;

                // Goods types 0, 1 and 4 share one pricing branch; every other type, type 2 from
                // the discount loop, uses the default branch.
                switch (satirTipi)
                { case 0:
                  case 1:
                  case 4: {
                        // Cascaded discounts: each rate applies to what is left after the previous
                        // one, and _isk1 ends holding their sum. Example: Amount 2, Price 100,
                        // rates 10, 5 and 0 give discounts of 20, 9 and 0, so _isk1 is 29 and the
                        // VAT base is 171.
                        double _isk1, _isk2, _isk3 = 0;
                        detay.Discount1 ??= 0;
                        detay.Discount2 ??= 0;
                        detay.Discount3 ??= 0;
                        var _toplam = (double)detay.Amount * (double)detay.Price;

                        _isk1 = _toplam * ((double)detay.Discount1 / 100);

                        var _toplam2 = (double)detay.Amount * (double)detay.Price - _isk1;


                        _isk2 = _toplam2 * ((double)detay.Discount2 / 100);
                        var _toplam3 = _toplam2 - _isk2;


                        _isk3 = _toplam3 * ((double)detay.Discount3 / 100);
                        var _toplam4 = _toplam3 - _isk3;

                        _isk1 += _isk2 + _isk3;

                        _isk3 = _toplam4 * (double)detay.Vat / 100;

                        // Total stays the undiscounted Amount*Price; the discount sum goes into
                        // both Distcost and Distdisc and is taken off only for the VAT base and
                        // Linenet.
                        _detay.Total = ((double)detay.Amount) * ((double)detay.Price);
                        _detay.Distcost = _isk1;
                        _detay.Distdisc = _isk1;



                        _detay.Amount = detay.Amount;
                        _detay.Price = detay.Price;

                        _detay.Vatmatrah = _detay.Total - _detay.Distcost;
                        _detay.Linenet = _detay.Vatmatrah;

                        _detay.Orgamount = detay.Amount;
                        _detay.Orgprice = detay.Price;

                        // Type 1 lines are marked with a 100 percent discount, others with zero.
                        _detay.Discper = satirTipi == 1 ? 100 : 0;
                        _detay.Prprice = detay.Prprice ?? 0;

                        _detay.Vat = detay.Vat;
                        // VAT is charged on the discounted base: 171 at 20 percent gives 34.2.
                        _detay.Vatamnt = _detay.Vatmatrah * (detay.Vat / 100);

                        // For prices that include VAT, base, VAT and net are each divided by one
                        // plus the rate. Example: 171 / 1.2 gives a base and net of 142.5, and
                        // 34.2 / 1.2 gives VAT 28.5.
                        if ((detay.Vatinc ?? 0) == 1)
                        {
                            _detay.Vatmatrah = _detay.Vatmatrah / (1.0 + detay.Vat / 100);
                            _detay.Vatamnt = _detay.Vatamnt / (1.0 + detay.Vat / 100);
                            _detay.Linenet = _detay.Linenet / (1.0 + detay.Vat / 100);
                        }

                        // Price currency falls back to a fixed code when the input has none;
                        // transaction currency and rate fall back to zero.
                        if (detay.Prcurr != null)
                            _detay.Prcurr = short.Parse(detay.Prcurr.ToString());
                        else
                        {
                            _detay.Prcurr = 160;
                        }
                        _detay.Trcurr = detay.Trcurr != null ? short.Parse(detay.Trcurr.ToString()) : short.Parse("0");
                        _detay.Trrate = detay.Trrate != null ? detay.Trrate.Value : short.Parse("0");

                        break;
                    }
                // Discount lines carry the discount amount as Total, from the Amount, Price and
                // Discount1 the caller prepared, while quantity, price, base and net stay zero.
                // Example: Amount 2, Price 90, Discount1 5 give a Total of 9.
                default: {
                        _detay.Total =
                            (double)detay.Amount * (double)detay.Price * ((double)detay.Discount1 / 100);
                        _detay.Distcost = 0;
                        _detay.Distdisc = 0;
                        // Discper takes the line's own Discper only for Globtrans 1; otherwise it
                        // records the rate in Discount1.
                        _detay.Discper = _detay.Globtrans == 1 ? detay.Discper : detay.Discount1;
                        _detay.Amount = 0;
                        _detay.Price = 0;
                        _detay.Vatmatrah = 0;
                        _detay.Linenet = 0;
                        _detay.Orgamount = 0;
                        _detay.Orgprice = 0;
                        _detay.Prcurr = 0;
                        _detay.Prprice = 0;

                        break;
                    }
                } // switch bitti

                _detay.Shippedamount = 0;
                _detay.Distexp = 0;
                _detay.Distprom = 0;

                _detay.Lineexp = detay.Lineexp;
                _detay.Uomref = detay.Uomref;
                _detay.Usref = detay.Usref;
                _detay.Uinfo1 = detay.Uinfo1;
                _detay.Uinfo2 = detay.Uinfo2;
                _detay.Uinfo3 = detay.Uinfo3 ?? 0;
                _detay.Uinfo4 = detay.Uinfo4 ?? 0;
                _detay.Uinfo5 = detay.Uinfo5 ?? 0;
                _detay.Uinfo6 = detay.Uinfo6 ?? 0;
                _detay.Uinfo7 = detay.Uinfo7 ?? 0;
                _detay.Uinfo8 = detay.Uinfo8 ?? 0;
                _detay.Vatinc = detay.Vatinc ?? 0;
                _detay.Closed = 0;
                _detay.Doreserve = detay.Doreserve ?? 0;
                _detay.Reserveamount = detay.Reserveamount;
                _detay.Reservedate = detay.Reservedate;
                _detay.Inuse = 0;
                // Due date defaults to the header date; Orgduedate below always uses the header
                // date.
                _detay.Duedate = detay.Duedate ?? siparisBaslik.Date;
                _detay.Reportrate = 0;
                _detay.Billeditem = 0;
                _detay.Paydefref = 0;
                _detay.Extenref = 0;
                _detay.Cpstflag = 0;
                _detay.Sourceindex = siparisBaslik.Sourceindex ?? 0;
                _detay.Sourcecostgrp = 0;
                _detay.Branch = 0;
                if (detay.Branch != null)
                    _detay.Branch = detay.Branch;
                _detay.Department = 0;
                if (detay.Department != null)
                    _detay.Department = detay.Department;
                // Salesman and status come from the stored header, not from the incoming line; a
                // header without status gives 1.
                _detay.Salesmanref = siparisBaslik.Salesmanref;
                _detay.Status = siparisBaslik.Status ?? 1;
                _detay.Dref = 0;
                _detay.Trgflag = 0;
                _detay.Siteid = 0;
                _detay.Recstatus = 1;
                _detay.Orglogicref = 0;
                _detay.Factorynr = 0;
                if (detay.Factorynr != null)
                    _detay.Factorynr = detay.Factorynr;
                _detay.Wfstatus = 0;
                _detay.Netdiscflag = 0;
                _detay.Netdiscperc = 0;
                _detay.Netdiscamnt = 0;
                _detay.Conditionref = 0;
                _detay.Distreserved = 0;
                _detay.Onvehicle = 0;
                _detay.Pointcampref = 0;
                _detay.Camppoint = 0;
                _detay.Promclasitemref = 0;
                _detay.Reasonfornotshp = 0;
                _detay.Prrate = 0;
                _detay.Grossuinfo1 = detay.Grossuinfo1 != null ? detay.Grossuinfo1 : 0;
                _detay.Grossuinfo2 = detay.Grossuinfo2 != null ? detay.Grossuinfo2 : 0;
                _detay.Cancelled = 0;
                _detay.Dempeggedamnt = 0;
                _detay.Textinc = 0;
                _detay.Offerref = 0;
                _detay.Orderparam = 0;
                _detay.Itemasgref = 0;
                _detay.Eximamount = 0;
                _detay.Offtransref = 0;
                _detay.Orderedamount = 0;
                _detay.Orglogoid = "";
                _detay.Withpaytrans = 0;
                _detay.Projectref = detay.Projectref ?? 0;
                _detay.Pointcamprefs1 = 0;
                _detay.Pointcamprefs2 = 0;
                _detay.Pointcamprefs3 = 0;
                _detay.Pointcamprefs4 = 0;
                _detay.Camppoints1 = 0;
                _detay.Camppoints2 = 0;
                _detay.Camppoints3 = 0;
                _detay.Camppoints4 = 0;
                _detay.Campaignrefs1 = detay.Campaignrefs1 ?? 0;
                _detay.Campaignrefs2 = 0;
                _detay.Campaignrefs3 = 0;
                _detay.Campaignrefs4 = 0;
                _detay.Campaignrefs5 = 0;
                _detay.Cmpglineref = 0;
                // Because && binds tighter than ||, the campaign line reference is copied when it
                // is positive and the line either has Stockref 0, as discount lines do, or has a
                // positive Stockref with Discount1 of 100 or more. Otherwise it stays zero.
                if (detay.Cmpglineref > 0 && (detay.Stockref == 0 || detay.Discount1 >= 100 && detay.Stockref > 0))
                {
                    _detay.Cmpglineref = detay.Cmpglineref;
                }

                _detay.Cmpglinerefs1 = 0;
                _detay.Cmpglinerefs2 = 0;
                _detay.Cmpglinerefs3 = 0;
                _detay.Cmpglinerefs4 = 0;
                _detay.Prclistref = 0;
                _detay.Affectcollatrl = 0;
                _detay.Fctyp = 0;
                _detay.Purchoffnr = 0;
                _detay.Demficheref = 0;
                _detay.Demtransref = 0;
                _detay.Altpromflag = 0;
                _detay.Variantref = detay.Variantref ?? 0;
                _detay.Reflvataccref = 0;
                _detay.Reflvatothaccref = 0;
                _detay.Priority = 0;
                _detay.Affectrisk = affectRisk;
                _detay.Bomref = 0;
                _detay.Bomrevref = 0;
                _detay.Routingref = 0;
                _detay.Operationref = 0;
                _detay.Wsref = 0;
                _detay.Addtaxrate = detay.Addtaxrate ?? 0;
                _detay.Addtaxconvfact = detay.Addtaxconvfact ?? 0;
                // ?? binds looser than + and *, so the whole sum falls back to 0 when the incoming
                // Vatmatrah is null (Amount was defaulted above). It uses the Vatmatrah carried on
                // the input line, not the base computed above. Example: Amount 2, factor 1.5, rate
                // 0.1 and Vatmatrah 100 give 3 + 10 = 13.
                _detay.Addtaxamount = detay.Amount * (detay.Addtaxconvfact ?? 0) + (detay.Addtaxrate ?? 0) * detay.Vatmatrah ?? 0;
                _detay.Addtaxaccref = 0;
                _detay.Addtaxcenterref = 0;
                _detay.Addtaxamntisupd = 0;
                _detay.Addtaxdiscamount = 0;
                _detay.Exaddtaxrate = 0;
                _detay.Exaddtaxconvf = 0;
                _detay.Exaddtaxamnt = 0;
                _detay.Euvatstatus = 0;
                _detay.Addtaxvatmatrah = 0;
                _detay.Camppaydefref = 0;
                _detay.Rprice = 0;
                _detay.Orgduedate = siparisBaslik.Date;
                _detay.Specode2 = detay.Specode2 ?? "";
                _detay.Candeduct = 0;
                _detay.Underdeductlimit = 0;
                _detay.Globalid = "";
                _detay.Deductionpart1 = 0;
                _detay.Deductionpart2 = 0;
                _detay.Parentlnref = 0;
                _detay.Distexpvat = 0;
                _detay.Shippedamntsugg = 0;
                _detay.Reserveamount = 0;
                _detay.Deductcode = "";
                _detay.Bomtype = 0;
                _detay.Devir = 0;
                _detay.Faregref = 0;
                _detay.Vatexceptcode = "";
                _detay.Vatexceptreason = "";
                _detay.Ataxexceptcode = "";
                _detay.Ataxexceptreason = "";
                _detay.Cpacode = "";
                _detay.Gtipcode = "";
                _detay.Publiccountryref = 0;
                _detay.Distdiscvat = 0;
                _detay.Itmdisc = 0;

                
                // Keeping the incoming Guid on the stored row is what lets eklenenGuidler
                // recognise the line later.
                _detay.Guid = detay.Guid;
                // Each line is added through a new BllSiparisDetay instance.
                new BllSiparisDetay().Add(_detay);
                // Recorded only after Add returns; a null Guid is recorded as an empty string.
                eklenenGuidler.Add(_detay.Guid ?? "");
                // The Logicalref read after Add is what the caller passes as parent for discount
                // lines.
                return _detay.Logicalref;
            }
            // Returned for a Guid already stored by this instance; nothing is written.
            return -1;
        }

        /// <summary>
        /// Totals for the incoming lines used by LG_SiparisKaydet. Apart from filling missing
        /// quantity, price and VAT rate, it prices nothing: VAT, net and discount sums come from
        /// the Vatamnt, Linenet and Distdisc the caller already set, and ToplamMiktar is left
        /// unset.
        /// </summary>
        private ToplamBilgileri ToplamlariGetir(List<LsSiparisDetay> detaylar)
        {
            var sonuc = new ToplamBilgileri();
            foreach (var detay in detaylar)
            {
                detay.Amount ??= 1;
                detay.Price ??= 0;
                detay.Vat ??= 20;
            }
            sonuc.KdvToplam = detaylar.Select(a => a.Vatamnt ?? 0).Sum();
            sonuc.NetToplam = detaylar.Select(a => a.Linenet ?? 0).Sum() + sonuc.KdvToplam;
            sonuc.IskontoToplam = detaylar.Select(a => a.Distdisc ?? 0).Sum();

            // Here the discounted total equals NetToplam, VAT included, unlike the entity
            // overload, which subtracts VAT.
            sonuc.IndirimliToplam = sonuc.NetToplam;
            sonuc.ToplamSatir = detaylar.Count;
            return sonuc;

        }

        /// <summary>
        /// Returns a new empty list on every call; it reads nothing from the database.
        /// </summary>
        public List<EntSiparisView> SiparisListele()
        {
            return new List<EntSiparisView>();
        }



    }

}
