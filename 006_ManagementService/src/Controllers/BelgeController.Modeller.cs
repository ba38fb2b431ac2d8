/*
 * Declares the plain data shapes that carry document, collection, maintenance, support, count,
 * production, elevator and call-record values, plus an empty part of BelgeController that adds no
 * members. None of these classes has behavior; each holds only auto-properties, so any checking or
 * defaulting beyond the initializers shown happens in code that reads them.
 */
using System;
using System.Collections.Generic;
using ManagementService.Controllers.Base;
using ManagementDataAccess.Entities;

namespace ManagementService.Controllers
{


    public partial class BelgeController : TBaseController
    {
    }

    public class DirectionsRequest
    {
        public string? Origin { get; set; }
        public string? Destination { get; set; }
        /// <summary>
        /// Unlike the string properties above it, this list has no initializer, so it stays null
        /// until something assigns it.
        /// </summary>
        public List<string> Waypoints { get; set; }
    }

    public class TahsilatFiltre
    {
        /// <summary>
        /// A DateTime property left unset holds DateTime.MinValue, not a null.
        /// </summary>
        public DateTime vadeTarihi { get; set; }
        public int tahsilatTuru { get; set; }
        public double tutar { get; set; }
        public int cariID { get; set; }
        public string baslik { get; set; }
        public string aciklama { get; set; }
        public int kasaID { get; set; }
        public string fisNo { get; set; }
        public int salesmanRef { get; set; }
        /// <summary>
        /// Starts as an empty list, so reading it without assigning it first gives zero items
        /// rather than null; it becomes null only if null is assigned explicitly.
        /// </summary>
        public List<CekSenetBilgi> CekSenetBilgiList { get; set; } = new List<CekSenetBilgi>();
    }

    public class teslimatSevk
    {
        public int id { get; set; }
        public string genexp5 { get; set; } // Teslimat
        public string genexp6 { get; set; } // Sevk
        public short controlInfo { get; set; }
    }

    public class OnEk
    {
        public string OnEki { get; set; }
        public int TrCode { get; set; }

    }

    public class DurumGuncelleModel
    {
        public int Id { get; set; }
        public int Durum { get; set; }
        public string Sonuc { get; set; }
    }

    public class BakimDurumGuncelle
    {
        public int Id { get; set; }
        /// <summary>
        /// Being nullable, this carries three states: true, false, and null when no value was
        /// given.
        /// </summary>
        public bool? Durum { get; set; }
    }

    public class BakimMuhasebeGuncelleModel
    {
        public int Id { get; set; }
        public int Muhasebelesme { get; set; }
        public int IrsaliyeRef { get; set; }
        public string IrsaliyeNo { get; set; }

    }

    public class UzakDestekDetay
    {
        public int Id { get; set; }
        public int IlgiliId { get; set; }
        public string TalepDetay { get; set; }
        public int MusteriId { get; set; }
        public int durum { get; set; }
        public string talepSonuc { get; set; }
    }

    public class SiparisOnaylama
    {
        public int Logicalref { get; set; }
        /// <summary>
        /// Nullable, so a missing status stays null and is distinguishable from an explicit 0.
        /// </summary>
        public short? Status { get; set; }
    }

    public class EkBilgiler
    {
        public short mType { get; set; }

        public short trCode { get; set; }
        public short accepteInv { get; set; }
        public string onEk { get; set; }


    }

    public class SayimFiltre
    {
        public short depoNr { get; set; }
        public int kullaniciId { get; set; }
    }

    public class UretimFiltre
    {
        /// <summary>
        /// Both bounds are plain DateTime values; nothing here checks that tarih1 comes before
        /// tarih2.
        /// </summary>
        public DateTime tarih1 { get; set; }
        public DateTime tarih2 { get; set; }
    }

    public class AsansorFiltre
    {

        /// <summary>
        /// String fields default to an empty string and the int fields to -1, so a field that is
        /// never set keeps these values instead of null or 0.
        /// </summary>
        public string aranan { get; set; } = "";
        public string sicilNo { get; set; } = "";
        public string adres { get; set; } = "";
        public string bakimAylari { get; set; } = "";
        public int asansorTipi { get; set; } = -1;
        public int durakSayisi { get; set; } = -1;
        public int bakimElemani { get; set; } = -1;
        public int arizaElemani { get; set; } = -1;

        public string cariAdi { get; set; } = "";
        public string ozelKodu4 { get; set; } = "";
        public string ozelKodu5 { get; set; } = "";
        public int bolgeId { get; set; } = -1;
        public string sehir { get; set; } = "";
        /// <summary>
        /// Nullable, so leaving it unset gives null, which differs from an explicit false.
        /// </summary>
        public bool? tumunuGetir { get; set; }
    }

    public class FisFiltre
    {
        /// <summary>
        /// Same defaults as the other filter: empty strings, and -1 for personel.
        /// </summary>
        public string aranan { get; set; } = "";
        public string yetkiKodu { get; set; } = "";
        public string ozelKod { get; set; } = "";
        public string musteri { get; set; } = "";
        public int personel { get; set; } = -1;
        public string clSpecode { get; set; } = "";
        public string clCyphcode { get; set; } = "";
    }

    public class DestekIpGuncelleModel
    {
        public string ip { get; set; }
        public int MusteriId { get; set; }
    }

    public class DestekDurumGuncelleModel
    {
        /// <summary>
        /// This id is a string, while the other update models in this set use an int Id.
        /// </summary>
        public string id { get; set; }
        public int durum { get; set; }

    }

    public class TelsamResponse
    {
        /// <summary>
        /// Count is a separate field from Data, so nothing here ties it to the number of items in
        /// the list.
        /// </summary>
        public bool Success { get; set; }
        public int Count { get; set; }
        public List<TelsamCall> Data { get; set; }
    }

    public class TelsamCall
    {
        public int Id { get; set; }
        public string Uniqueid { get; set; }
        public string Chanid { get; set; }
        /// <summary>
        /// The call date stays as text; it is not parsed into a DateTime here.
        /// </summary>
        public string Calldate { get; set; }
        public string Calltype { get; set; }
        public string Src { get; set; }
        public string Dst { get; set; }
        public float Ringtime { get; set; }    // FLOAT olduğu için float
        public float Waitduration { get; set; } // FLOAT
        public float Duration { get; set; }    // FLOAT
        public string Record { get; set; }
    }
}
