/*
 * Converts order, dispatch, invoice and payment records from the program's entities into JSON
 * documents and posts each one to a REST service, then reports the outcome in a BelgeKayitSonuc.
 * The three document methods (orders, dispatches, invoices) follow the same path. They copy header
 * fields into a RestServisBelgeEntity, defaulting nulls. They expand each detail row into one
 * product row plus separate discount rows. They pack the header time into a single integer, choose
 * an endpoint from the transaction code, and post through Ortak.HttpPost. The payment methods
 * build their own slip entities, resolving cash box or bank account codes through a short-lived
 * LogoContext first. The base address of every call comes from the shared "restAdresi" setting,
 * and each call is independent, with no order required between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ManagementBusiness.Business.Views;
using LogPos.DAL.Models;
using LogPos.DAL;
using Newtonsoft.Json;
using Microsoft.EntityFrameworkCore;
using ManagementDataAccess.Entities;

namespace ManagementBusiness.Business
{
    /// <summary>
    /// Its only state is the settings dictionary, so one instance can serve any number of save
    /// calls. Each call builds its own payload and posts it independently.
    /// </summary>
    public class BllRestServis
    {
        /// <summary>
        /// Read once when the instance is created. Every method takes the service base address from
        /// the "restAdresi" key. If that key is missing, the indexer throws KeyNotFoundException.
        /// The order and dispatch methods turn that into an error result, and the other methods let
        /// it propagate.
        /// </summary>
        private Dictionary<string, string> ayarlar = new ManagementDataAccess.Ortak().ayarlar();

        /// <summary>
        /// Looks up the customer card whose Logicalref equals the given reference. The order method
        /// uses the card to fill the e-invoice and e-archive flags.
        /// </summary>
        private ManagementDataAccess.Models.LgClcard GetLgClcardByLogicalref(int? clientRef)
        {
            // A null, zero or negative reference returns null without opening a database context,
            // so callers must accept a missing card.
            if (clientRef == null || clientRef <= 0)
            {
                return null;
            }

            // The context is disposed when the using block ends, so the returned entity is
            // detached. Callers only read its scalar fields.
            using (var context = new ManagementDataAccess.Models.LogoContext())
            {
                return context.LgClcard.FirstOrDefault(c => c.Logicalref == clientRef);
            }
        }

        /// <summary>
        /// Returns a BelgeKayitSonuc in three cases. It returns an empty result when there are no
        /// detail rows, and a result with EklenenKayitlar [0] after a successful post. On an
        /// exception it returns a result with EklenemeyenKayitlar [0] and the exception message. A
        /// post that the service rejects returns null instead, so callers must handle null as well
        /// as the two list shapes.
        /// </summary>
        public object SiparisKaydet(ManagementDataAccess.Entities.EntOrdficheWithDetails siparisVeDetay, bool kayitKontrol = false)
        {
            try
            {
                var Sonuc = new List<RestSonuc>();
                BelgeKayitSonuc belgeKayitSonuc = new BelgeKayitSonuc();
                belgeKayitSonuc.EklenemeyenKayitlar = new List<int>();
                belgeKayitSonuc.EklenenKayitlar = new List<int>();
                belgeKayitSonuc.VarOlanKayıtlar = new List<int>();

                // With no detail rows nothing is posted and the result goes back with an empty
                // RestSonuc list.
                if (siparisVeDetay.FisDetaylar.Count > 0)
                {
                    var siparis = siparisVeDetay.FisBaslik;
                    // Distinct removes repeated detail entries according to the detail type's own
                    // equality, before any product or discount rows are built.
                    var fisDetayList = siparisVeDetay.FisDetaylar.Distinct().ToList();


                    // If Clientref is null, Convert.ToInt32 on the boxed value yields 0, which the
                    // lookup treats as "no card". The e-invoice fields then fall back to their
                    // defaults below.
                    var clcard = GetLgClcardByLogicalref(Convert.ToInt32(siparis.Clientref));
                    // A missing document date becomes the current time. That one value is used for
                    // both DATE and the packed TIME.
                    DateTime dtime = siparis.Date ?? DateTime.Now;
                    int isec = (dtime.Second);
                    int idk = dtime.Minute;
                    int isaat = dtime.Hour;
                    // Packs the time into one integer: hour from bit 24, minute from bit 16,
                    // second from bit 8, with the low byte left zero. Example: 14:30:15 gives
                    // 14*16777216 + 30*65536 + 15*256 = 234881024 + 1966080 + 3840 = 236850944.
                    int iztime = isaat * 65536 * 256 + idk * 65536 + isec * 256;
                    var RestServisFisKayit = new ManagementDataAccess.Entities.RestServisBelgeEntity();
                    RestServisFisKayit.TRANSACTIONS = new ManagementDataAccess.Entities.TRANSACTIONS();
                    RestServisFisKayit.INTERNAL_REFERENCE = 0;
                    RestServisFisKayit.DOC_NUMBER = siparis.Docode ?? "";
                    RestServisFisKayit.NUMBER = siparis.Ficheno ?? "";
                    RestServisFisKayit.DATE = dtime;
                    RestServisFisKayit.AUTH_CODE = siparis.Cyphcode ?? "";
                    RestServisFisKayit.TIME = iztime;
                    RestServisFisKayit.CLIENTREF = siparis.Clientref ?? 0;
                    RestServisFisKayit.NOTES1 = siparis.Genexp1 ?? "";
                    RestServisFisKayit.NOTES2 = siparis.Genexp2 ?? "";
                    RestServisFisKayit.NOTES3 = siparis.Genexp3 ?? "";
                    RestServisFisKayit.NOTES4 = siparis.Genexp4 ?? "";
                    RestServisFisKayit.SHIPPING_AGENT = siparis.Shpagncod ?? "";
                    RestServisFisKayit.SHIPMENT_TYPE = siparis.Shptypcod ?? "";
                    RestServisFisKayit.PROJECT_CODE = "";
                    RestServisFisKayit.NOTES4 = siparis.Genexp4 ?? "";
                    RestServisFisKayit.SOURCE_WH = siparis.Sourceindex ?? short.Parse("0");
                    RestServisFisKayit.SALESMANREF = siparis.Salesmanref ?? 0;
                    RestServisFisKayit.ORDER_STATUS = siparis.Status ?? 1;
                    RestServisFisKayit.PAYDEFREF = siparis.Paydefref ?? 0;
                    RestServisFisKayit.DIVISION = siparis.Branch ?? 0;
                    RestServisFisKayit.FACTORY = siparis.Factorynr ?? 0;
                    RestServisFisKayit.DEPARTMENT = siparis.Department ?? 0;
                    // When the header has no cost group, it takes the warehouse value set just
                    // above, so that line must run first.
                    RestServisFisKayit.SOURCE_COST_GRP = siparis.Sourcecostgrp ?? RestServisFisKayit.SOURCE_WH;
                    RestServisFisKayit.CURRSEL_TOTAL = 2;
                    RestServisFisKayit.AUXIL_CODE = siparis.Specode ?? "";
                    RestServisFisKayit.TRADING_GRP = siparis.Tradinggrp ?? "";

                    // In check mode the campaign pre-save flag is switched on. Further down, the
                    // same flag also sends the document to the recalculation endpoint instead of
                    // the plain create endpoint.
                    if (kayitKontrol == true)
                    {
                        RestServisFisKayit.DataObjectParameter.ApplyCampaignOnPreSave = true;
                    }
                    // Currency fields are sent only for a positive transaction currency. A null
                    // Trcurr compares as false, so the fields stay unset.
                    if (siparis.Trcurr > 0)
                    {
                        RestServisFisKayit.CURRSEL_DETAILS = 2;
                        RestServisFisKayit.CURR_TRANSACTIN = siparis.Trcurr;
                        RestServisFisKayit.TC_RATE = siparis.Trrate;
                    }

                    // With no customer card, the e-archive flag becomes 0 and the profile id stays
                    // null.
                    RestServisFisKayit.EARCHIVEDETR_INSTEADOFDESP = clcard?.Insteadofdesp ?? (short)0;
                    RestServisFisKayit.EINVOICE_PROFILEID = clcard?.Profileid;

                    // EINVOICE is 1 only when the card's Accepteinv equals 1. Any other value,
                    // including no card at all, gives 2.
                    if (clcard?.Accepteinv == 1)
                    {
                        RestServisFisKayit.EINVOICE = (short)1;
                    }
                    else
                    {
                        RestServisFisKayit.EINVOICE = (short)2;
                    }

                    var ItemList = new List<ManagementDataAccess.Entities.Item>();
                    // Details are sent sorted by Campaignrefs1. Each detail's discount rows follow
                    // its product row directly, so the sort fixes the order of whole groups, not
                    // of the rows inside a group.
                    foreach (var IDetay in fisDetayList.OrderBy(a => a.Campaignrefs1))
                    {
                        ManagementDataAccess.Entities.Item Item = new ManagementDataAccess.Entities.Item();
                        // A Discount1 of 100 or more on a row with Siteid 1 puts the full discount
                        // on the row itself as TYPE 1 at level 1 with rate 100. The separate
                        // Discount1 row below is then skipped because it requires Siteid other
                        // than 1.
                        if (IDetay.Discount1 >= 100 && IDetay.Siteid == 1)
                        {
                            Item.TYPE = 1;
                            Item.DETAIL_LEVEL = 1;
                            Item.DISCOUNT_RATE = 100;
                        }
                        else
                        {
                            Item.TYPE = 0;
                        }

                        // A negative stock reference is sent as its absolute value with TYPE 4,
                        // overriding the TYPE chosen above. Example: Stockref -57 is sent as
                        // STOCKREF 57, TYPE 4. A null reference is sent as 0.
                        int stockRef = IDetay.Stockref ?? 0;
                        if (stockRef < 0)
                        {
                            stockRef *= -1;
                            Item.TYPE = 4;
                        }
                        Item.STOCKREF = stockRef;
                        Item.QUANTITY = IDetay.Amount ?? 0;
                        Item.PRICE = IDetay.Price ?? 0;
                        Item.UNIT_CONV1 = IDetay.Uinfo1 ?? 0;
                        Item.UNIT_CONV2 = IDetay.Uinfo2 ?? 0;
                        Item.UNIT_CONV3 = IDetay.Uinfo3 ?? 0;
                        Item.UNIT_CONV4 = IDetay.Uinfo4 ?? 0;
                        Item.UNIT_CONV5 = IDetay.Uinfo5 ?? 0;
                        Item.UNIT_CONV6 = IDetay.Uinfo6 ?? 0;
                        Item.UNIT_CONV7 = IDetay.Uinfo7 ?? 0;
                        Item.UNIT_CONV8 = IDetay.Uinfo8 ?? 0;
                        // A missing VAT rate is sent as 20. The invoice method, by contrast,
                        // passes Vat through without a default.
                        Item.VAT_RATE = IDetay.Vat ?? 20;
                        Item.UOMREF = IDetay.Uomref ?? 0;
                        Item.USREF = IDetay.Usref ?? 0;
                        Item.EDT_CURR = 1;
                        Item.TRANS_DESCRIPTION = IDetay.Lineexp ?? "";
                        Item.VAT_INCLUDED = IDetay.Vatinc ?? short.Parse("0");
                        Item.VARIANTREF = IDetay.Variantref ?? 0;
                        Item.SOURCE_WH = IDetay.Sourceindex ?? short.Parse("0");
                        Item.SOURCE_COST_GRP = IDetay.Sourcecostgrp ?? Item.SOURCE_WH;
                        Item.ORDER_RESERVE = IDetay.Doreserve;
                        Item.RESERVE_AMOUNT = IDetay.Reserveamount;
                        Item.RESERVE_DATE = IDetay.Reservedate;
                        Item.DUE_DATE = IDetay.Duedate;
                        // The line's payment plan starts as the header's. The check just below
                        // replaces it only when the detail has a positive Paydefref of its own, so
                        // a null or zero detail value keeps the header's.
                        Item.PAYDEFREF = siparis.Paydefref;
                        Item.DESCRIPTION = IDetay.Lineexp ?? "";
                        //satra paydefref girilmişse onu kullan
                        if (IDetay.Paydefref > 0)
                        {
                            Item.PAYDEFREF = IDetay.Paydefref;
                        }
                        Item.SALESMANREF = siparis.Salesmanref;
                        Item.CMPG_LINE_REF = IDetay.Cmpglineref ?? 0;


                        // The line currency is switched only when the header has a positive
                        // currency. EDT_CURR then takes the line's Trcurr, or 0 if the line has
                        // none, replacing the 1 set earlier.
                        if (siparis.Trcurr > 0)
                        {
                            Item.CURR_TRANSACTIN = IDetay.Trcurr;
                            Item.EDT_CURR = IDetay.Trcurr ?? 0;
                        }

                        ItemList.Add(Item);

                        // Discount1 becomes its own TYPE 2 row only when it is above 0, at most
                        // 100, and Siteid is not 1. Example: Discount1 15 with Siteid 3 adds a row
                        // with rate 15. Discount1 120 with Siteid 3 adds no row and sets nothing
                        // on the product row.
                        if (IDetay.Discount1 > 0 && IDetay.Discount1 <= 100 && IDetay.Siteid != 1)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = (double)IDetay.Discount1;
                            Item2.SALESMANREF = siparis.Salesmanref;
                            ItemList.Add(Item2);
                        }

                        // Discounts 2 to 6 each add a TYPE 2 row whenever they are positive, with
                        // no upper limit and no Siteid test. A detail can therefore be followed by
                        // up to six discount rows.
                        if (IDetay.Discount2 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            // The double cast meets only non-null values, because a null Discount2
                            // fails the > 0 test above.
                            Item2.DISCOUNT_RATE = (double)IDetay.Discount2;
                            Item2.SALESMANREF = siparis.Salesmanref;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount3 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = (double)IDetay.Discount3;
                            Item2.SALESMANREF = siparis.Salesmanref;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount4 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = IDetay.Discount4 ?? 0;
                            Item2.SALESMANREF = siparis.Salesmanref;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount5 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = IDetay.Discount5 ?? 0;
                            Item2.SALESMANREF = siparis.Salesmanref;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount6 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = IDetay.Discount6 ?? 0;
                            Item2.SALESMANREF = siparis.Salesmanref;
                            ItemList.Add(Item2);
                        }
                    }

                    // The array holds product rows and discount rows in the order they were added.
                    // Each detail contributes one product row followed by its own discount rows.
                    RestServisFisKayit.TRANSACTIONS.items = ItemList.ToArray();

                    // A GUID is sent only when the header carries a non-empty one. Otherwise the
                    // entity's own GUID value is left as it is.
                    if (!string.IsNullOrEmpty(siparis.Guid))
                    {
                        RestServisFisKayit.GUID = siparis.Guid;
                    }

                    // Json.NET serializes the whole entity tree, including TRANSACTIONS.items, and
                    // the result is used as the request body.
                    var json = JsonConvert.SerializeObject(RestServisFisKayit, Formatting.Indented);
                    var RestSonuc = new RestSonuc();

                    // Trcode 2 is checked first, so it goes to the purchase order endpoint even in
                    // check mode. Only the other codes, null included, reach the recalculation or
                    // the plain sales order endpoint.
                    if (siparis.Trcode == 2)
                    {
                        RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/purchaseOrders", json);
                    }
                    else if (kayitKontrol == true)
                    {
                        RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/salesOrders/ReCalculate?expandLevel=full", json);
                    }
                    else
                    {
                        RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/salesOrders", json);
                    }

                    Sonuc.Add(RestSonuc);
                    // EklenenKayitlar receives the value 0, not a position, so it only counts one
                    // success. On a rejected post the method returns null and the service's
                    // message in RestSonuc is not passed on.
                    if (RestSonuc.Sonuc == 1)
                    {
                        belgeKayitSonuc.EklenenKayitlar.Add(0);
                    }
                    else
                    {
                        return null;
                    }
                }

                belgeKayitSonuc.RestSonuc = Sonuc;
                return belgeKayitSonuc;
            }
            catch (Exception ex)
            {
                // Any exception in building or posting ends up here. It becomes a single failed
                // entry whose message is the exception text, so callers see a result object rather
                // than an exception.
                BelgeKayitSonuc belgeKayitSonuc = new BelgeKayitSonuc();
                belgeKayitSonuc.EklenemeyenKayitlar = new List<int>() { 0 };
                belgeKayitSonuc.EklenenKayitlar = new List<int>();
                belgeKayitSonuc.VarOlanKayıtlar = new List<int>();
                belgeKayitSonuc.RestSonuc = new List<RestSonuc>() { new RestSonuc() { Sonuc = 0, SonucMesaji = ex.Message } };
                return belgeKayitSonuc;
            }
        }

        /// <summary>
        /// Sends the document to a dispatch endpoint. The result follows the order method's pattern
        /// with one difference: a successful post adds nothing to EklenenKayitlar. Callers learn
        /// success only from the response list, and a rejected post returns null.
        /// </summary>
        public object IrsaliyeKaydet(ManagementDataAccess.Entities.EntOrdficheWithDetails siparisVeDetay, bool kayitKontrol = false)
        {
            try
            {
                var Sonuc = new List<RestSonuc>();
                BelgeKayitSonuc belgeKayitSonuc = new BelgeKayitSonuc();
                belgeKayitSonuc.EklenemeyenKayitlar = new List<int>();
                belgeKayitSonuc.EklenenKayitlar = new List<int>();
                belgeKayitSonuc.VarOlanKayıtlar = new List<int>();
                if (siparisVeDetay.FisDetaylar.Count > 0)
                {
                    var siparis = siparisVeDetay.FisBaslik;
                    var fisDetayList = siparisVeDetay.FisDetaylar.Distinct().ToList();

                    DateTime dtime = siparis.Date ?? DateTime.Now;
                    int isec = (dtime.Second);
                    int idk = dtime.Minute;
                    int isaat = dtime.Hour;
                    int iztime = isaat * 65536 * 256 + idk * 65536 + isec * 256;
                    // A null Trcode is sent as document type 8. The endpoint choice below still
                    // tests the raw Trcode, so a null code goes to the sales endpoint.
                    short irsaliyeFormTipi = siparis.Trcode ?? short.Parse("8");

                    var RestServisFisKayit = new ManagementDataAccess.Entities.RestServisBelgeEntity();
                    RestServisFisKayit.TRANSACTIONS = new ManagementDataAccess.Entities.TRANSACTIONS();
                    RestServisFisKayit.NUMBER = siparis.Ficheno ?? "";
                    RestServisFisKayit.DATE = dtime;
                    RestServisFisKayit.TIME = iztime;
                    // Ship date and ship time repeat the document date and its packed time.
                    // Example: a 14:30:15 date gives SHIP_TIME 236850944.
                    RestServisFisKayit.SHIP_DATE = dtime;
                    RestServisFisKayit.SHIP_TIME = iztime;
                    RestServisFisKayit.AUTH_CODE = siparisVeDetay.FisBaslik.Cyphcode ?? "";
                    RestServisFisKayit.DOC_DATE = dtime;
                    RestServisFisKayit.ARP_CODE = "";
                    RestServisFisKayit.TRADING_GRP = siparis.Tradinggrp ?? "";
                    RestServisFisKayit.DOC_NUMBER = siparis.Docode ?? "";
                    RestServisFisKayit.CLIENTREF = siparis.Clientref ?? 0;
                    RestServisFisKayit.TYPE = irsaliyeFormTipi;
                    RestServisFisKayit.SOURCE_WH = siparis.Sourceindex ?? short.Parse("0");
                    RestServisFisKayit.SOURCE_COST_GRP = siparis.Sourcecostgrp ?? RestServisFisKayit.SOURCE_WH;
                    RestServisFisKayit.FACTORY = siparis.Factorynr ?? (short)0;
                    RestServisFisKayit.DIVISION = siparis.Branch ?? (short)0;
                    RestServisFisKayit.SHIPPING_AGENT = siparis.Shpagncod ?? "";
                    RestServisFisKayit.SHIPMENT_TYPE = siparis.Shptypcod ?? "";
                    RestServisFisKayit.AUXIL_CODE = siparis.Specode ?? "";
                    RestServisFisKayit.PAYDEFREF = siparis.Paydefref ?? 0;
                    // Dispatches set CURRSEL_TOTALS to 2 here, while invoices start it at 1 and
                    // may override it from Lineexctyp.
                    RestServisFisKayit.CURRSEL_TOTALS = 2;
                    RestServisFisKayit.SALESMANREF = siparis.Salesmanref ?? 0;
                    if (siparis.Trcurr > 0)
                    {
                        RestServisFisKayit.CURRSEL_DETAILS = 2;
                        RestServisFisKayit.TC_RATE = siparis.Trrate;
                        // Currency fields, as in orders, are set only for a positive header
                        // currency. Here the property names are CURR_TRANSACTION and TC_RATE.
                        RestServisFisKayit.CURR_TRANSACTION = siparis.Trcurr;
                    }

                    var ItemList = new List<ManagementDataAccess.Entities.Item>();
                    // Unlike orders, the details are posted in their original order, with no sort.
                    foreach (var IDetay in fisDetayList)
                    {
                        ManagementDataAccess.Entities.Item Item = new ManagementDataAccess.Entities.Item();
                        // The full-discount row here gets TYPE 1 and rate 100 but no DETAIL_LEVEL,
                        // unlike orders and invoices.
                        if (IDetay.Discount1 >= 100 && IDetay.Siteid == 1)
                        {
                            Item.TYPE = 1;
                            Item.DISCOUNT_RATE = 100;
                        }
                        else
                        {
                            Item.TYPE = 0;
                        }

                        int stockRef = IDetay.Stockref ?? 0;
                        if (stockRef < 0)
                        {
                            stockRef *= -1;
                            Item.TYPE = 4;
                        }
                        Item.STOCKREF = stockRef;
                        Item.QUANTITY = IDetay.Amount ?? 0;
                        Item.PRICE = IDetay.Price ?? 0;
                        Item.UNIT_CONV1 = IDetay.Uinfo1 ?? 0;
                        Item.UNIT_CONV2 = IDetay.Uinfo2 ?? 0;
                        Item.UNIT_CONV3 = IDetay.Uinfo3 ?? 0;
                        Item.UNIT_CONV4 = IDetay.Uinfo4 ?? 0;
                        Item.UNIT_CONV5 = IDetay.Uinfo5 ?? 0;
                        Item.UNIT_CONV6 = IDetay.Uinfo6 ?? 0;
                        Item.UNIT_CONV7 = IDetay.Uinfo7 ?? 0;
                        Item.UNIT_CONV8 = IDetay.Uinfo8 ?? 0;
                        Item.VAT_RATE = IDetay.Vat ?? 20;
                        Item.CURR_PRICE = 160;
                        Item.UOMREF = IDetay.Uomref ?? 0;
                        Item.USREF = IDetay.Usref ?? 0;
                        Item.EDT_CURR = 1;
                        Item.TRANS_DESCRIPTION = IDetay.Lineexp ?? "";
                        Item.DESCRIPTION = IDetay.Lineexp ?? "";
                        Item.AUXIL_CODE2 = IDetay.Specode2 ?? "";
                        Item.DESCRIPTION = IDetay.Lineexp ?? "";
                        // Dispatch rows carry the warehouse in SOURCEINDEX and the cost group in
                        // SOURCECOSTGRP. When the detail has no cost group, the cost group falls
                        // back to the warehouse value.
                        Item.SOURCEINDEX = IDetay.Sourceindex ?? short.Parse("0");
                        Item.SOURCECOSTGRP = IDetay.Sourcecostgrp ?? Item.SOURCEINDEX;
                        Item.CMPG_LINE_REF = IDetay.Cmpglineref ?? 0;
                        Item.ORDER_REFERENCE = 0;
                        // Document types 2, 3 and 6 get RET_COST_TYPE 1 on every product row.
                        // Discount rows never get this field.
                        if (irsaliyeFormTipi == 3 || irsaliyeFormTipi == 6 || irsaliyeFormTipi == 2)
                        {
                            Item.RET_COST_TYPE = 1;
                        }
                        if (siparis.Trcurr > 0)
                        {
                            Item.CURR_TRANSACTION = IDetay.Trcurr;
                            Item.EDT_CURR = IDetay.Trcurr ?? 0;
                        }
                        ItemList.Add(Item);

                        // The discount rows follow the same rules as in orders, but none carries a
                        // salesman reference.
                        if (IDetay.Discount1 > 0 && IDetay.Discount1 <= 100 && IDetay.Siteid != 1)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = (double)IDetay.Discount1;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount2 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = (double)IDetay.Discount2;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount3 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = (double)IDetay.Discount3;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount4 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = IDetay.Discount4 ?? 0;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount5 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = IDetay.Discount5 ?? 0;
                            ItemList.Add(Item2);
                        }

                        if (IDetay.Discount6 > 0)
                        {
                            var Item2 = new ManagementDataAccess.Entities.Item();
                            Item2.TYPE = 2;
                            Item2.DISCOUNT_RATE = IDetay.Discount6 ?? 0;
                            ItemList.Add(Item2);
                        }
                    }

                    RestServisFisKayit.TRANSACTIONS.items = ItemList.ToArray();
                    // The department is set after the rows are built. Any point before
                    // serialization gives the same JSON.
                    RestServisFisKayit.DEPARTMENT = siparis.Department ?? 0;

                    var json = JsonConvert.SerializeObject(RestServisFisKayit, Formatting.Indented);
                    var RestSonuc = new RestSonuc();
                    // Transaction codes 1, 5, 6, 10 and 26 go to the purchase dispatch endpoint.
                    // Every other code, including null, goes to the sales dispatch endpoint.
                    if (siparis.Trcode == 1 || siparis.Trcode == 5 || siparis.Trcode == 6 || siparis.Trcode == 10 || siparis.Trcode == 26)
                    {
                        RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/purchaseDispatches", json);
                    }
                    else
                    {
                        RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/salesDispatches", json);
                    }

                    Sonuc.Add(RestSonuc);
                    // Any result other than 1 makes the method return null, and the response
                    // collected in Sonuc is then not returned.
                    if (RestSonuc.Sonuc != 1)
                    {
                        return null;
                    }
                }
                belgeKayitSonuc.RestSonuc = Sonuc;
                return belgeKayitSonuc;
            }
            catch (Exception ex)
            {
                BelgeKayitSonuc belgeKayitSonuc = new BelgeKayitSonuc();
                belgeKayitSonuc.EklenemeyenKayitlar = new List<int>() { 0 };
                belgeKayitSonuc.EklenenKayitlar = new List<int>();
                belgeKayitSonuc.VarOlanKayıtlar = new List<int>();
                belgeKayitSonuc.RestSonuc = new List<RestSonuc>() { new RestSonuc() { Sonuc = 0, SonucMesaji = ex.Message } };
                return belgeKayitSonuc;
            }
        }

        /// <summary>
        /// Posts a batch of invoices, one request per header that has detail rows and is not
        /// already recorded. The method has no try/catch, so a database or settings exception ends
        /// the whole batch. Invoices posted before the exception stay posted.
        /// </summary>
        public BelgeKayitSonuc FaturaKaydet(List<ManagementDataAccess.Entities.EntOrdficheWithDetails> siparisVeDetaylari)
        {
            var Sonuc = new List<RestSonuc>();
            BelgeKayitSonuc belgeKayitSonuc = new BelgeKayitSonuc();
            belgeKayitSonuc.EklenemeyenKayitlar = new List<int>();
            belgeKayitSonuc.EklenenKayitlar = new List<int>();
            belgeKayitSonuc.VarOlanKayıtlar = new List<int>();



            // Loads every existing invoice through BllInvoice.GetAll, then keeps in memory only
            // those whose fiche number appears in this batch.
            var eklenecekSiparisFisNumaralari = siparisVeDetaylari.Select(a => a.FisBaslik.Ficheno).ToList();
            var eskiKayitlar = new BllInvoice().GetAll();
            // The filtered list is built once before posting. Invoices created earlier in this
            // same call are not added to it.
            var eskiKayitlar2 = eskiKayitlar.Where(a => eklenecekSiparisFisNumaralari.Contains(a.Ficheno)).ToList();


            foreach (var siparisVeDetay in siparisVeDetaylari)
            {
                if (siparisVeDetay.FisDetaylar.Count > 0)
                {
                    var siparis = siparisVeDetay.FisBaslik;

                    // A header counts as already recorded when an existing invoice has both the
                    // same Ficheno and the same Trcode. The same number under a different code is
                    // still posted.
                    if (eskiKayitlar2.Where(a => a.Ficheno == siparis.Ficheno && a.Trcode == siparis.Trcode).ToList().Count < 1)
                    {
                        var fisDetayList = siparisVeDetay.FisDetaylar.Distinct().ToList();

                        DateTime dtime = siparis.Date ?? DateTime.Now;
                        int isec = (dtime.Second);
                        int idk = dtime.Minute;
                        int isaat = dtime.Hour;
                        int iztime = isaat * 65536 * 256 + idk * 65536 + isec * 256;
                        short irsaliyeFormTipi = siparis.Trcode ?? short.Parse("8");

                        var RestServisFisKayit = new ManagementDataAccess.Entities.RestServisBelgeEntity();
                        RestServisFisKayit.TRANSACTIONS = new ManagementDataAccess.Entities.TRANSACTIONS();
                        // Unlike the order and dispatch methods, the text fields here are copied
                        // without a "" default, so null values reach the entity as null.
                        RestServisFisKayit.NUMBER = siparis.Ficheno;
                        RestServisFisKayit.DATE = dtime;
                        RestServisFisKayit.TIME = iztime;
                        RestServisFisKayit.AUTH_CODE = siparisVeDetay.FisBaslik.Cyphcode;
                        RestServisFisKayit.DOC_DATE = dtime;
                        RestServisFisKayit.SHIPPING_AGENT = siparis.Shpagncod;
                        RestServisFisKayit.SHIPMENT_TYPE = siparis.Shptypcod;
                        RestServisFisKayit.AUXIL_CODE = siparis.Specode;
                        // The e-dispatch and e-archive substitute flags are fixed at 1 and the
                        // e-invoice fields at 0 for every invoice, whatever the customer card
                        // holds.
                        RestServisFisKayit.EINSTEAD_OF_DISPATCH = (short)1;
                        RestServisFisKayit.EARCHIVEDETR_INSTEADOFDESP = (short)1;
                        RestServisFisKayit.TRADING_GRP = siparis.Tradinggrp;
                        RestServisFisKayit.EINVOICE = (short)0;
                        RestServisFisKayit.EINVOICE_PROFILEID = (short)0;
                        RestServisFisKayit.DOC_NUMBER = siparis.Docode;
                        RestServisFisKayit.CLIENTREF = siparis.Clientref ?? 0;
                        RestServisFisKayit.TYPE = irsaliyeFormTipi;
                        RestServisFisKayit.SOURCE_WH = siparis.Sourceindex ?? short.Parse("0");
                        RestServisFisKayit.SOURCE_COST_GRP = siparis.Sourcecostgrp ?? RestServisFisKayit.SOURCE_WH;
                        RestServisFisKayit.DIVISION = siparis.Branch ?? (short)0;
                        RestServisFisKayit.FACTORY = siparis.Factorynr ?? (short)0;
                        RestServisFisKayit.PAYDEFREF = siparis.Paydefref ?? 0;
                        // Totals start in currency mode 1, and a positive Lineexctyp replaces
                        // that. Example: Lineexctyp 2 gives CURRSEL_DETAILS 2 and CURRSEL_TOTALS
                        // 2. Lineexctyp 0 gives details 0 and totals 1.
                        RestServisFisKayit.CURRSEL_TOTALS = 1;
                        RestServisFisKayit.SALESMANREF = siparis.Salesmanref ?? 0;
                        RestServisFisKayit.CURRSEL_DETAILS = siparis.Lineexctyp;
                        if (siparis.Lineexctyp > 0)
                        {
                            RestServisFisKayit.CURRSEL_TOTALS = siparis.Lineexctyp;
                        }
                        // A null Reportrate also differs from 1, so it enters this branch. It then
                        // sends RC_NET from Reportnet (or 0) and a null RC_XRATE.
                        if (siparis.Reportrate != 1)
                        {
                            RestServisFisKayit.RC_NET = (double)(siparis.Reportnet ?? 0);
                            RestServisFisKayit.RC_XRATE = siparis.Reportrate;
                        }
                        // Only line currency type 2 sends the invoice's transaction currency and
                        // exchange rate on the header.
                        if (siparis.Lineexctyp == 2)
                        {
                            RestServisFisKayit.CURR_INVOICE = siparis.Trcurr;
                            RestServisFisKayit.TC_XRATE = siparis.Trrate;
                        }

                        var ItemList = new List<ManagementDataAccess.Entities.Item>();
                        foreach (var IDetay in fisDetayList)
                        {
                            ManagementDataAccess.Entities.Item Item = new ManagementDataAccess.Entities.Item();
                            if (IDetay.Discount1 >= 100 && IDetay.Siteid == 1)
                            {
                                Item.TYPE = 1;
                                Item.DETAIL_LEVEL = 1;
                                Item.DISCOUNT_RATE = 100;
                            }
                            else
                            {
                                Item.TYPE = 0;
                            }

                            int stockRef = IDetay.Stockref ?? 0;
                            if (stockRef < 0)
                            {
                                stockRef *= -1;
                                Item.TYPE = 4;
                            }
                            Item.STOCKREF = stockRef;
                            Item.QUANTITY = IDetay.Amount ?? 0;
                            Item.PRICE = IDetay.Price ?? 0;
                            Item.UNIT_CONV1 = IDetay.Uinfo1 ?? 0;
                            Item.UNIT_CONV2 = IDetay.Uinfo2 ?? 0;
                            Item.UNIT_CONV3 = IDetay.Uinfo3 ?? 0;
                            Item.UNIT_CONV4 = IDetay.Uinfo4 ?? 0;
                            Item.UNIT_CONV5 = IDetay.Uinfo5 ?? 0;
                            Item.UNIT_CONV6 = IDetay.Uinfo6 ?? 0;
                            Item.UNIT_CONV7 = IDetay.Uinfo7 ?? 0;
                            Item.UNIT_CONV8 = IDetay.Uinfo8 ?? 0;
                            // VAT is passed through as is, so a null rate is sent as null rather
                            // than the 20 used by the other document methods.
                            Item.VAT_RATE = IDetay.Vat;
                            Item.UOMREF = IDetay.Uomref ?? 0;
                            Item.USREF = IDetay.Usref ?? 0;
                            Item.EDT_CURR = 1;
                            Item.TRANS_DESCRIPTION = IDetay.Lineexp;
                            Item.DESCRIPTION = IDetay.Lineexp;
                            Item.VAT_INCLUDED = IDetay.Vatinc ?? short.Parse("0");
                            Item.SOURCEINDEX = IDetay.Sourceindex ?? short.Parse("0");
                            Item.SOURCECOSTGRP = IDetay.Sourcecostgrp ?? Item.SOURCEINDEX;
                            Item.CMPG_LINE_REF = IDetay.Cmpglineref ?? 0;
                            // Document types 2, 3 and 6 mark their product rows with RET_COST_TYPE
                            // 1, as in dispatches.
                            if (irsaliyeFormTipi == 3 || irsaliyeFormTipi == 6 || irsaliyeFormTipi == 2)
                            {
                                Item.RET_COST_TYPE = 1;
                            }
                            // When the report rate is not 1, each product row also gets its price
                            // converted by that rate. Example: price 100 with rate 25 gives RC_NET
                            // and EDT_PRICE 4. A null rate divides by 1, so the price stays 100.
                            if (siparis.Reportrate != 1)
                            {
                                Item.CURR_TRANSACTION = IDetay.Trcurr;
                                Item.EDT_CURR = IDetay.Trcurr ?? 0;
                                Item.RC_NET = Item.PRICE / (double)(siparis.Reportrate ?? 1);
                                Item.RC_XRATE = siparis.Reportrate;
                                Item.EDT_PRICE = Item.RC_NET;
                            }
                            ItemList.Add(Item);

                            if (IDetay.Discount1 > 0 && IDetay.Discount1 <= 100 && IDetay.Siteid != 1)
                            {
                                var Item2 = new ManagementDataAccess.Entities.Item();
                                Item2.TYPE = 2;
                                Item2.DISCOUNT_RATE = (double)IDetay.Discount1;
                                ItemList.Add(Item2);
                            }

                            if (IDetay.Discount2 > 0)
                            {
                                var Item2 = new ManagementDataAccess.Entities.Item();
                                Item2.TYPE = 2;
                                Item2.DISCOUNT_RATE = (double)IDetay.Discount2;
                                ItemList.Add(Item2);
                            }

                            if (IDetay.Discount3 > 0)
                            {
                                var Item2 = new ManagementDataAccess.Entities.Item();
                                Item2.TYPE = 2;
                                // Discounts 3 to 6 use ?? 0, but only positive, non-null values
                                // reach these lines.
                                Item2.DISCOUNT_RATE = IDetay.Discount3 ?? 0;
                                ItemList.Add(Item2);
                            }

                            if (IDetay.Discount4 > 0)
                            {
                                var Item2 = new ManagementDataAccess.Entities.Item();
                                Item2.TYPE = 2;
                                Item2.DISCOUNT_RATE = IDetay.Discount4 ?? 0;
                                ItemList.Add(Item2);
                            }

                            if (IDetay.Discount5 > 0)
                            {
                                var Item2 = new ManagementDataAccess.Entities.Item();
                                Item2.TYPE = 2;
                                Item2.DISCOUNT_RATE = IDetay.Discount5 ?? 0;
                                ItemList.Add(Item2);
                            }

                            if (IDetay.Discount6 > 0)
                            {
                                var Item2 = new ManagementDataAccess.Entities.Item();
                                Item2.TYPE = 2;
                                Item2.DISCOUNT_RATE = IDetay.Discount6 ?? 0;
                                ItemList.Add(Item2);
                            }
                        }

                        RestServisFisKayit.TRANSACTIONS.items = ItemList.ToArray();

                        RestServisFisKayit.DEPARTMENT = siparis.Department ?? 0;

                        RestServisFisKayit.NOTES1 = siparis.Genexp1;
                        RestServisFisKayit.NOTES2 = siparis.Genexp2;
                        RestServisFisKayit.NOTES3 = siparis.Genexp3;
                        RestServisFisKayit.NOTES4 = siparis.Genexp4;

                        // The GUID is sent in upper case, while the order method sends it exactly
                        // as stored.
                        if (!string.IsNullOrEmpty(siparis.Guid))
                        {
                            RestServisFisKayit.GUID = siparis.Guid.ToUpper();
                        }

                        var json = JsonConvert.SerializeObject(RestServisFisKayit, Formatting.Indented);
                        var RestSonuc = new RestSonuc();
                        // Codes 1, 4, 5, 6, 12, 13 and 26 go to the purchase invoice endpoint, and
                        // all other codes, including null, go to sales.
                        if (siparis.Trcode == 1 || siparis.Trcode == 4 || siparis.Trcode == 5 || siparis.Trcode == 6 || siparis.Trcode == 12 || siparis.Trcode == 13 || siparis.Trcode == 26)
                        {
                            RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/purchaseInvoices", json);
                        }
                        else
                        {
                            RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/salesInvoices", json);
                        }

                        Sonuc.Add(RestSonuc);

                        // A failed post is recorded as an EklenemeyenKayitlar entry and the loop
                        // carries on with the next invoice. Each list receives 0 per invoice, so
                        // the lists count outcomes rather than identify them.
                        if (RestSonuc.Sonuc == 1)
                        {
                            belgeKayitSonuc.EklenenKayitlar.Add(0);
                        }
                        else
                        {
                            belgeKayitSonuc.EklenemeyenKayitlar.Add(0);
                        }
                    }
                    else
                    {
                        // Already recorded invoices are only counted. Headers with no detail rows
                        // fall through both branches and leave no trace in the result.
                        belgeKayitSonuc.VarOlanKayıtlar.Add(0);
                    }
                }
            }

            belgeKayitSonuc.RestSonuc = Sonuc;
            return belgeKayitSonuc;
        }

        /// <summary>
        /// Nakit Tahsilat ödeme kaydeder
        /// </summary>
        public BelgeKayitSonuc NakitTahsilatOdemeKaydet(DPV_TAHSILATLAR eklenecekKayit)
        {
            // Builds one cash box slip that holds a single current-account line for the customer
            // and posts it. The outcome is stored as the plain flag 1 or 0 in RestSonuc instead of
            // a list of responses, and the service's message is not passed on.
            var belgeKayitSonuc = new BelgeKayitSonuc();
            var SD_TRANSACTION = new RestServisNakitTahsilatOdemeEntity.SD_TRANSACTION();
            var ATTACHMENT_ARP = new RestServisNakitTahsilatOdemeEntity.ATTACHMENT_ARP();
            var ITEMS = new RestServisNakitTahsilatOdemeEntity.items();
            using var context = new ManagementDataAccess.Models.LogoContext();
            // The cash box is found by LOGO_KASA_ID. If no box matches, an empty card stands in,
            // so the slip is sent with SD_CODE "".
            var eskiKayitKasaTanimi = context.LgKscards.Where(a => a.Logicalref == eklenecekKayit.LOGO_KASA_ID).FirstOrDefault() ?? new ManagementDataAccess.Models.LgKscard();


            string clientName = eklenecekKayit.ADI_SOYADI ?? "";

            ITEMS.CREDIT = 0;
            ITEMS.DEBIT = 0;
            // TRCODE 1 posts slip type 11 with sign 0 and the amount as CREDIT on the account
            // line. Any other code, null included, posts type 12 with sign 1 and the amount as
            // DEBIT.
            if (eklenecekKayit.TRCODE == 1)
            {
                ITEMS.SIGN = 0;
                SD_TRANSACTION.SIGN = 0;
                SD_TRANSACTION.TYPE = 11;
                ITEMS.CREDIT = eklenecekKayit.NETTOTAL ?? 0;
            }
            else
            {
                ITEMS.SIGN = 1;
                SD_TRANSACTION.SIGN = 1;
                SD_TRANSACTION.TYPE = 12;
                ITEMS.DEBIT = eklenecekKayit.NETTOTAL ?? 0;
            }
            SD_TRANSACTION.SD_CODE = eskiKayitKasaTanimi.Code ?? "";
            SD_TRANSACTION.DATE = eklenecekKayit.DATE_ ?? DateTime.Now;
            // Hour and minute come from DATE as just set. Each null DATE_ fallback below calls
            // DateTime.Now separately, so those values can differ slightly from DATE.
            SD_TRANSACTION.HOUR = SD_TRANSACTION.DATE.Hour;
            SD_TRANSACTION.MINUTE = SD_TRANSACTION.DATE.Minute;
            SD_TRANSACTION.DESCRIPTION = eklenecekKayit.GENEXP1 ?? "";
            SD_TRANSACTION.MASTER_TITLE = clientName;
            SD_TRANSACTION.AMOUNT = eklenecekKayit.NETTOTAL ?? 0;
            SD_TRANSACTION.DOC_NUMBER = eklenecekKayit.FICHENO ?? "";
            SD_TRANSACTION.DOC_DATE = SD_TRANSACTION.DATE;
            ITEMS.DOC_NUMBER = "";
            ITEMS.TRANNO = eklenecekKayit.FICHENO ?? "";
            // TIME is computed by Ortak.ZamanGetir from the same date value.
            SD_TRANSACTION.TIME = Ortak.ZamanGetir(eklenecekKayit.DATE_ ?? DateTime.Now);
            ITEMS.AFFECT_RISK = 1;
            ITEMS.DOC_DATE = eklenecekKayit.DATE_ ?? DateTime.Now;
            ITEMS.CLIENTREF = eklenecekKayit.CLIENTREF ?? 0;
            ITEMS.SALESMANREF = eklenecekKayit.SALESMANREF ?? 0;

            SD_TRANSACTION.DEPARTMENT = eklenecekKayit.DEPARTMENT ?? 0;
            ITEMS.DEPARTMENT = eklenecekKayit.DEPARTMENT ?? 0;

            SD_TRANSACTION.SALESMANREF = eklenecekKayit.SALESMANREF ?? 0;

            SD_TRANSACTION.AUXIL_CODE = eklenecekKayit.SPECODE ?? "";
            SD_TRANSACTION.AUTH_CODE = eklenecekKayit.CYPHCODE ?? "";
            // Benzersiz GUID oluştur
            SD_TRANSACTION.GUID = Guid.NewGuid().ToString();  // Burada dinamik GUID oluşturuluyor

            // The account line travels inside ATTACHMENT_ARP as a one-element list, so the slip
            // always carries exactly one line.
            ATTACHMENT_ARP.items = new List<RestServisNakitTahsilatOdemeEntity.items>();
            ATTACHMENT_ARP.items.Add(ITEMS);
            SD_TRANSACTION.ATTACHMENT_ARP = ATTACHMENT_ARP;

            var json = JsonConvert.SerializeObject(SD_TRANSACTION, Formatting.Indented);
            var RestSonuc = new RestSonuc();
            // The response is only checked for Sonuc 1. The variable RestSonuc declared above is
            // not used for it.
            var httpPost = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/safeDepositSlips", json);
            if (httpPost.Sonuc == 1)
            {
                belgeKayitSonuc.RestSonuc = 1;
            }
            else
            {
                belgeKayitSonuc.RestSonuc = 0;
            }

            return belgeKayitSonuc;
        }

        /// <summary>
        /// Kredi kartı tahsilat ödeme kaydeder
        /// </summary>
        public object KrediKartiTahsilatOdemeKaydet(DPV_TAHSILATLAR eklenecekKayit)
        {
            // Posts a credit card account slip with a single line. A successful slip is then sent
            // to the FillAccCodes endpoint, and the result flag is 1 only when both calls succeed.
            var belgeKayitSonuc = new BelgeKayitSonuc();

            var KrediKarti = new RestServisKrediKartiEntity.KrediKarti();
            var Transactions = new RestServisKrediKartiEntity.TRANSACTIONS();
            var transaction = new RestServisKrediKartiEntity.Transaction();
            using var context = new ManagementDataAccess.Models.LogoContext();
            // The bank account is found by LOGO_POS_ID. If nothing matches, an empty record stands
            // in and both BANKACC_CODE fields are sent as "".
            var eskiKayitBankaPos =
                context.LgBankaccs.Where(a => a.Logicalref == eklenecekKayit.LOGO_POS_ID).FirstOrDefault() ??
                new ManagementDataAccess.Models.LgBankacc();


            double debit = 0, credit = 0;

            // TRCODE 70 puts NETTOTAL into the local debit and 72 into credit. Any other code
            // leaves TYPE unset and both totals at 0.
            if (eklenecekKayit.TRCODE == 70)
            {
                KrediKarti.TYPE = 70;
                debit = eklenecekKayit.NETTOTAL ?? 0;
            }
            else if (eklenecekKayit.TRCODE == 72)
            {
                KrediKarti.TYPE = 72;
                credit = eklenecekKayit.NETTOTAL ?? 0;
            }

            KrediKarti.DATE = eklenecekKayit.DATE_ ?? DateTime.Now;
            KrediKarti.HOUR = KrediKarti.DATE.Hour;
            KrediKarti.MINUTE = KrediKarti.DATE.Minute;
            KrediKarti.NUMBER = eklenecekKayit.FICHENO ?? "";
            KrediKarti.NOTES1 = eklenecekKayit.GENEXP1 ?? "";
            KrediKarti.BANKACC_CODE = eskiKayitBankaPos.Code ?? "";
            KrediKarti.CLCARDREF = eklenecekKayit.CLIENTREF ?? 0;
            // The locals are written crosswise. Example: TRCODE 70 with NETTOTAL 250 sends
            // TOTAL_CREDIT 250 and line CREDIT 250, with both debits 0. TRCODE 72 sends the 250 as
            // debits instead.
            KrediKarti.TOTAL_DEBIT = credit;
            KrediKarti.TOTAL_CREDIT = debit;
            KrediKarti.NUMBER = eklenecekKayit.FICHENO ?? "";
            KrediKarti.AFFECT_RISK = 1;
            KrediKarti.AUXIL_CODE = eklenecekKayit.SPECODE ?? "";
            KrediKarti.AUTH_CODE = eklenecekKayit.CYPHCODE ?? "";
            KrediKarti.TIME = Ortak.ZamanGetir(eklenecekKayit.DATE_ ?? DateTime.Now);

            transaction.AFFECT_RISK = 1;
            transaction.DOC_DATE = eklenecekKayit.DATE_ ?? DateTime.Now;
            transaction.CLIENTREF = eklenecekKayit.CLIENTREF ?? 0;
            transaction.DEBIT = credit;
            transaction.CREDIT = debit;
            transaction.SALESMANREF = eklenecekKayit.SALESMANREF ?? 0;
            // BANKACCREF carries the raw POS id, even when no bank record matched it.
            transaction.BANKACCREF = eklenecekKayit.LOGO_POS_ID ?? 0;
            transaction.BANKACC_CODE = eskiKayitBankaPos.Code ?? "";
            transaction.AUTH_CODE = eklenecekKayit.CYPHCODE ?? "";
            transaction.PAYMENT_CODE = "";
            transaction.DOC_NUMBER = "";
            transaction.CREDIT_CARD_NO = "";
            transaction.BATCH_NR = "";
            transaction.APPROVE_NR = "";
            KrediKarti.POS_TERMINAL_NR = "";

            transaction.DEPARTMENT = eklenecekKayit.DEPARTMENT ?? 0;
            KrediKarti.DEPARTMENT = eklenecekKayit.DEPARTMENT ?? 0;
            KrediKarti.SALESMANREF = eklenecekKayit.SALESMANREF ?? 0;
            // Benzersiz GUID oluştur
            KrediKarti.GUID = Guid.NewGuid().ToString();  // Burada dinamik GUID oluşturuluyor

            // Exactly one transaction line is sent for each slip.
            Transactions.items = new List<RestServisKrediKartiEntity.Transaction>();
            Transactions.items.Add(transaction);

            KrediKarti.TRANSACTIONS = Transactions;

            var json = JsonConvert.SerializeObject(KrediKarti, Formatting.Indented);
            var RestSonuc = new RestSonuc();
            // On success, SonucMesaji holds the response body, and the follow-up call below sends
            // that body back as its request.
            RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/arpSlips", json);
            if (RestSonuc.Sonuc == 1)
            {
                // The second call's Sonuc replaces the first one's, so a created slip whose
                // accounting codes fail is still reported as 0.
                var RestSonuc2 = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/arpSlips/FillAccCodes", RestSonuc.SonucMesaji);
                RestSonuc.Sonuc = RestSonuc2.Sonuc; // muhasebe kodları doldurulamadıysa kayıt başarılı sayılmaz
            }

            if (RestSonuc.Sonuc == 1)
            {
                belgeKayitSonuc.RestSonuc = 1;
            }
            else
            {
                belgeKayitSonuc.RestSonuc = 0;
            }

            return belgeKayitSonuc;
        }

        /// <summary>
        /// Çek, senet tahsilat ödeme ekler
        /// </summary>
        public BelgeKayitSonuc CekSenetTahsilatOdemeKaydet(double tutar, int cariID, short cekSenetTip, string baslik, string aciklama, int salesManRef, string fisNo, int pkID, int cpType, string trdGrp, List<CekSenetBilgi> cekSenetBilgiList, short branch, short department, int tahsilatTuru)
        {
            // Posts a cheque or promissory note roll with one line per entry in cekSenetBilgiList.
            // It first checks for duplicates, and the result flag is 1 only when the service
            // accepts the roll.
            var belgeKayitSonuc = new BelgeKayitSonuc();

            // Çek/Senet No
            string evrakNo = fisNo;

            // Mükerrer kaydı kontrol et
            var eskiKayit = new BllCsroll().GetAll(a => a.Docode == evrakNo).ToList();
            // Existing rolls are searched by Docode equal to the fiche number. A single match
            // skips the post entirely.
            if (eskiKayit.Count < 1)
            {
                var ChequeAndPnoteRoll = new RestServisCekSenetEntity.OdemeTahsilat();
                ChequeAndPnoteRoll.TRANSACTIONS = new RestServisCekSenetEntity.TRANSACTIONS();
                ChequeAndPnoteRoll.TRANSACTIONS.items = new List<RestServisCekSenetEntity.Item>();

                // Ana bilgiler doldurulması
                var clientCode = new ManagementBusiness.Business.Views.BllVwCariKart().GetAll(a => a.Logicalref == cariID).Select(a => a.Code).FirstOrDefault();
                // tahsilatTuru 2 gives header and line TYPE 1, and any other value gives 2.
                ChequeAndPnoteRoll.TYPE = tahsilatTuru == 2 ? 1 : 2;
                ChequeAndPnoteRoll.MASTER_MODULE = 5;
                ChequeAndPnoteRoll.DOC_NUMBER = evrakNo;
                // The customer code comes from the customer view by cariID. If no row matches it
                // is null and is sent that way.
                ChequeAndPnoteRoll.MASTER_CODE = clientCode;
                ChequeAndPnoteRoll.CARDREF = cariID;
                // The roll date is the current time, not a date taken from the input.
                ChequeAndPnoteRoll.DATE = DateTime.Now;
                ChequeAndPnoteRoll.TOTAL = tutar;
                ChequeAndPnoteRoll.AFFECT_RISK = 1;
                ChequeAndPnoteRoll.NUMBER = evrakNo;
                ChequeAndPnoteRoll.DEPARTMENT = (int)department;

                // Every cheque or note becomes one line. An empty serial number falls back to the
                // current tick count as NUMBER, while SERIAL_NR still keeps the empty value.
                foreach (var x in cekSenetBilgiList)
                {
                    // Satırlar doldurulması
                    var item = new RestServisCekSenetEntity.Item
                    {
                        TYPE = tahsilatTuru == 2 ? 1 : 2,
                        NUMBER = !string.IsNullOrEmpty(x.seriNo) ? x.seriNo : DateTime.Now.Ticks.ToString(), // Varsayılan değer
                        AMOUNT = x.tutar,
                        SERIAL_NR = x.seriNo,
                        BANK_TITLE = x.cekBankaAdi,
                        CITY = x.odemeYeri,
                        CARDREF = cariID,
                        SALESMANREF = salesManRef,
                        DUE_DATE = x.vadeTarihi,
                        GUARANTOR = x.kefil,
                        OWING = x.borclu,
                        TAX_NR = x.tcKimlikVergiNo,
                        TC_AMOUNT = x.tutar,
                        RC_AMOUNT = x.tutar,
                        CREATED_BY = 1,
                        HOUR_CREATED = DateTime.Now.Hour,
                        MIN_CREATED = DateTime.Now.Minute,
                        SEC_CREATED = DateTime.Now.Second,
                        GUARANTOR2 = string.IsNullOrEmpty(x.kefil2) ? "" : x.kefil2,
                        INFORMANT = string.IsNullOrEmpty(x.muhabirSube) ? "" : x.muhabirSube,
                    };

                    ChequeAndPnoteRoll.TRANSACTIONS.items.Add(item);
                }

                // JSON'a serileştir
                var json = JsonConvert.SerializeObject(ChequeAndPnoteRoll, Formatting.Indented);



                // The full JSON is written to the console before each post.
                Console.WriteLine("Gönderilen JSON: \n" + json); // JSON'u konsolda yazdır

                // REST servis ile ödeme oluştur
                var RestSonuc = new RestSonuc();
                // An empty cekSenetBilgiList still posts a roll, with an empty items list and the
                // given total.
                RestSonuc = Ortak.HttpPost(ayarlar["restAdresi"] + "/api/v1/chequeAndPnoteRolls", json);
  
                if (RestSonuc.Sonuc == 1)
                {
                    belgeKayitSonuc.RestSonuc = 1;
                }
                else
                {
                    // The service's error text goes only to the console. The returned result
                    // carries the flag 0 alone.
                    Console.WriteLine("REST API Hata: " + RestSonuc.SonucMesaji); // Hata mesajını konsolda göster
                    belgeKayitSonuc.RestSonuc = 0;
                }
            }
            else
            {
                // A duplicate returns the same 0 as a failed post, so callers cannot tell the two
                // apart from the result.
                belgeKayitSonuc.RestSonuc = 0;
            }

            return belgeKayitSonuc;
        }
    }
}
