/*
 * Builds one stock movement row (LgStline) from an order-style line and its document header, and
 * optionally stores it. Line fields fall back to zero or empty text when null. The stock fiche,
 * invoice, order, account and warehouse references come from the parameters. The money fields
 * depend on satirTipi: type 2 yields a discount amount only, while every other type computes gross
 * total, cascaded discounts, VAT base and VAT. The detay passed in is changed in place.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business
{
    public class BllStline : Repository<LgStline>
    {
        /// <summary>
        ///     Belge satırının (irsaliye, fatura, ambar fişi) stok hareketini yazar; satır hesabı BllSiparis.SiparisDetayEkle ile aynıdır.
        ///     satirTipi 2 iskonto satırıdır: tutarı üst satırın (parentSatirId) fiyatı üzerinden Discount1 oranıdır.
        /// </summary>
        public LgStline StokHareketEkle(LsSiparisDetay detay, double raporlamaKuru, short satirNo, int stFisId, int faturaId,
            int parentSatirId, int cariId, short satirTipi, short faturalandi, short trCode, short kaynakDepo, short hedefDepo,
            short ioCode, List<LsSiparisDetay> detaylar, LsSiparis fisBaslik, int siparisSatirId, int siparisId,
            short hedefDurum, bool kaydet)
        {
            // Replaces nulls on the caller's detay itself so that the casts below cannot fail. A
            // missing Amount becomes 1 rather than 0, so a priced line without a quantity still
            // totals its price.
            detay.Discount1 ??= 0;
            detay.Discount2 ??= 0;
            detay.Discount3 ??= 0;
            detay.Amount ??= 1;
            detay.Price ??= 0;
            detay.Vat ??= 0;

            // Without a header date the current time is used. Its date part goes to Date, and the
            // full value is passed to Ortak.ZamanGetir for Ftime.
            var tarih = fisBaslik.Date ?? DateTime.Now;
            // Each warehouse number fills both its index and cost group fields. The invoice line
            // number is satirNo only when faturaId is positive, otherwise 0. Projectref prefers
            // the line's project over the header's. A new Guid string is generated when the line
            // has none.
            var _satir = new LgStline
            {
                Stockref = detay.Stockref,
                Linetype = satirTipi,
                Prevlineref = 0,
                Prevlineno = 0,
                Detline = 0,
                Trcode = trCode,
                Date = tarih.Date,
                Ftime = Ortak.ZamanGetir(tarih),
                Globtrans = detay.Globtrans ?? 0,
                Calctype = 0,
                Sourcetype = 0,
                Sourceindex = kaynakDepo,
                Sourcecostgrp = kaynakDepo,
                Desttype = 0,
                Destindex = hedefDepo,
                Destcostgrp = hedefDepo,
                Factorynr = detay.Factorynr ?? 0,
                Iocode = ioCode,
                Stficheref = stFisId,
                Stfichelnno = satirNo,
                Invoiceref = faturaId,
                Invoicelnno = faturaId > 0 ? satirNo : (short)0,
                Clientref = cariId,
                Ordtransref = siparisSatirId,
                Ordficheref = siparisId,
                Centerref = 0,
                Accountref = 0,
                Vataccref = 0,
                Vatcenterref = 0,
                Praccref = 0,
                Prcenterref = 0,
                Prvataccref = 0,
                Prvatcenref = 0,
                Promref = 0,
                Paydefref = fisBaslik.Paydefref ?? 0,
                Specode = detay.Specode ?? "",
                Delvrycode = "",
                Reportrate = raporlamaKuru,
                Lineexp = detay.Lineexp ?? "",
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
                Grossuinfo1 = detay.Grossuinfo1 ?? 0,
                Grossuinfo2 = detay.Grossuinfo2 ?? 0,
                Vatinc = detay.Vatinc ?? 0,
                Billeditem = 0,
                Billed = faturalandi,
                Cpstflag = 0,
                Cancelled = 0,
                Distexp = 0,
                Distprom = 0,
                Salesmanref = detay.Salesmanref ?? 0,
                Siteid = 0,
                Recstatus = 1,
                Orglogicref = 0,
                Wfstatus = 0,
                Netdiscflag = 0,
                Netdiscperc = 0,
                Netdiscamnt = 0,
                Campaignrefs1 = detay.Campaignrefs1 ?? 0,
                Campaignrefs2 = 0,
                Campaignrefs3 = 0,
                Campaignrefs4 = 0,
                Campaignrefs5 = 0,
                Textinc = 0,
                Orglogoid = "",
                Projectref = detay.Projectref ?? fisBaslik.Projectref ?? 0,
                Status = 0,
                Variantref = detay.Variantref ?? 0,
                Parentlnref = parentSatirId,
                Affectrisk = fisBaslik.Affectrisk ?? 0,
                Affectcollatrl = 0,
                Globalid = "",
                Guid = detay.Guid ?? Guid.NewGuid().ToString(),
                Specode2 = detay.Specode2 ?? "",
                Deststatus = hedefDurum,
            };

            // Only satirTipi 2 takes its own branch; 0, 1 and every other value share the default
            // branch.
            switch (satirTipi)
            {
                case 2:
                    {
                        // Uses the line's own Amount and Price. Example: Amount 2, Price 50 and
                        // Discount1 10 give Total 2 × 50 × 0.10 = 10. Quantity, price, VAT base
                        // and net stay 0, so the row carries only the discount amount.
                        _satir.Total = (double)detay.Amount * (double)detay.Price * ((double)detay.Discount1 / 100);
                        _satir.Distcost = 0;
                        _satir.Distdisc = 0;
                        // When Globtrans is 1 the rate comes from the line's Discper, otherwise
                        // from Discount1.
                        _satir.Discper = _satir.Globtrans == 1 ? detay.Discper : detay.Discount1;
                        _satir.Amount = 0;
                        _satir.Price = 0;
                        _satir.Vatmatrah = 0;
                        _satir.Linenet = 0;
                        _satir.Prcurr = 0;
                        _satir.Prprice = 0;
                        _satir.Trcurr = 0;
                        _satir.Trrate = 0;
                        break;
                    }
                default:
                    {
                        // Discounts cascade, each applying to what remains after the earlier ones.
                        // Example: 10 × 20 = 200. A 10% discount gives 20, then 5% of 180 gives 9,
                        // then 0% gives 0. Distcost is therefore 29, and Vatmatrah and Linenet are
                        // 171.
                        var _toplam = (double)detay.Amount * (double)detay.Price;
                        var _isk1 = _toplam * ((double)detay.Discount1 / 100);
                        var _isk2 = (_toplam - _isk1) * ((double)detay.Discount2 / 100);
                        var _isk3 = (_toplam - _isk1 - _isk2) * ((double)detay.Discount3 / 100);

                        _satir.Total = _toplam;
                        _satir.Distcost = _isk1 + _isk2 + _isk3;
                        _satir.Distdisc = _satir.Distcost;
                        _satir.Amount = detay.Amount;
                        _satir.Price = detay.Price;
                        _satir.Vatmatrah = _satir.Total - _satir.Distcost;
                        _satir.Linenet = _satir.Vatmatrah;
                        // Discper is 100 for satirTipi 1 and 0 for any other type that reaches
                        // this branch.
                        _satir.Discper = satirTipi == 1 ? 100 : 0;
                        _satir.Vat = detay.Vat;
                        // VAT is computed on the base after discounts. Example: VAT 20 on a base
                        // of 171 gives Vatamnt 34.2.
                        _satir.Vatamnt = _satir.Vatmatrah * (detay.Vat / 100);

                        // When the price includes VAT, the base, VAT amount and net are each
                        // divided by 1 + rate. With VAT 20, a base of 120 becomes 100, and the VAT
                        // of 24 computed on it becomes 20.
                        if ((detay.Vatinc ?? 0) == 1)
                        {
                            _satir.Vatmatrah = _satir.Vatmatrah / (1.0 + detay.Vat / 100);
                            _satir.Vatamnt = _satir.Vatamnt / (1.0 + detay.Vat / 100);
                            _satir.Linenet = _satir.Linenet / (1.0 + detay.Vat / 100);
                        }

                        // The currency fields take the line's values; a null Prcurr becomes 160
                        // and the other three become 0.
                        _satir.Prcurr = detay.Prcurr ?? 160;
                        _satir.Prprice = detay.Prprice ?? 0;
                        _satir.Trcurr = detay.Trcurr ?? 0;
                        _satir.Trrate = detay.Trrate ?? 0;
                        break;
                    }
            }

            // With kaydet false the row is only built and returned, leaving storage to the caller.
            if (kaydet)
                Add(_satir);

            return _satir;
        }
    }
}
