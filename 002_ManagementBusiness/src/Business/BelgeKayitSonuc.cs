/*
 * Holds the outcome of saving documents: a response object, three integer lists sorting results
 * into added, already existing and not added, and every record as an order_id and erp_code string
 * pair.
 */
using ManagementDataAccess.Models;
using System.Collections.Generic;
using System.Text.Json;

namespace ManagementBusiness.Business
{
    public class BelgeKayitSonuc
    {
        public object RestSonuc { get; set; }
        public List<int> EklenenKayitlar { get; set; } = new List<int>();
        public List<int> VarOlanKayıtlar { get; set; } = new List<int>();
        public List<int> EklenemeyenKayitlar { get; set; } = new List<int>();
        public List<ResultObject> TumKayitlar { get; set; } = new List<ResultObject>();

    }

    public class ResultObject
    {
        public string order_id { get; set; }
        public string erp_code { get; set; }
    }
}
