using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixInvoice
{
    public int Logicalref { get; set; }

    /// <summary>
    /// 1.Yetkime Satış fişi (2009),
    /// 2.Yetkime Satir iade (2010),
    /// 3.Alış Faturası (71),
    /// 4.Satış Faturası (91),
    /// 5.Perakende Satış faturası,
    /// 6.Perakende Satış iade faturası,
    /// 7.Toptan Satış Faturası (91),
    /// 8.Toptan Satış iade Faturası (51),
    /// 9.Alış Hal faturası (51) (Disardan),
    /// 51.Satis Iade faturasi
    /// 52.Masraf Faturasi
    /// 53.Fiyat Farki Faturasi (Musteri)
    /// 54.Fiyat Farki Faturasi (Tedarikci)
    /// 61.Verilen Proforma Faturasi
    /// 71.Alis Faturasi
    /// 72.Alis Iade Faturasi
    /// 73.Hizmet Alis Faturasi
    /// 74.Perakende Alis Faturasi
    /// 75.Perakende Alis Iade Faturasi
    /// 500 SATIŞ SİPARİŞİ
    /// 501 SF KABUL EDİLMİŞ
    /// 502 SF KAPATILMIŞ
    /// 503 SF İPTAL EDİLMİŞ
    /// 504 SATINALMA SİPARİŞİ    /// T,K Iade
    /// 56.Basılmış Fiyat Farki Faturasi (Müşteri)
    /// 57.Basilmis Fiyat Farki Faturasi (Tedarikçi)
    /// 58.Basilmis , gösterilmeyen Masraf Faturasi 
    /// 59.Basilmis , gösterilmeyen İso ücret Faturasi 
    /// 60 	Verilen Satınalma Siparişi Faturası
    /// T,K Iade Son
    /// </summary>
    public short? Trcode { get; set; }

    public string Ficheno { get; set; }

    public string Docode { get; set; }

    public DateTime? Date { get; set; }

    public string Specode { get; set; }

    public string Cyphcode { get; set; }

    public int? Clientref { get; set; }

    public string Code { get; set; }

    public string Definition { get; set; }

    public string City { get; set; }

    public string Town { get; set; }

    public string Emailaddr { get; set; }

    public string Telnrs1 { get; set; }

    public short? Sourceindex { get; set; }

    public string WhouseName { get; set; }

    /// <summary>
    /// The totals are separate double? values. This type does not recompute Nettotal from
    /// Grosstotal, the discounts and the VAT, and any one of them may be null on its own.
    /// </summary>
    public double? Totaldiscounted { get; set; }

    public double? Totaldiscounts { get; set; }

    public double? Totalvat { get; set; }

    public double? Grosstotal { get; set; }

    public double? Nettotal { get; set; }

    public string Genexp1 { get; set; }

    public string Genexp2 { get; set; }

    public string Genexp3 { get; set; }

    public string Genexp4 { get; set; }

    public string Genexp5 { get; set; }

    /// <summary>
    /// Genexp6 alone is declared string?, unlike Genexp1 to Genexp5.
    /// </summary>
    public string? Genexp6 { get; set; }

    public short? Status { get; set; }

    public int? Salesmanref { get; set; }

    /// <summary>
    /// A short? rather than a bool, so callers must choose which numeric value counts as cancelled
    /// and how to treat null.
    /// </summary>
    public short? Cancelled { get; set; }

    /// <summary>
    /// Trcurr, Trrate and Trnet are stored independently. A caller dividing by Trrate must handle
    /// null and zero itself.
    /// </summary>
    public short? Trcurr { get; set; }

    public double? Trrate { get; set; }

    public double? Trnet { get; set; }

    public short? Einvoice { get; set; }

    public double? Kazanc { get; set; }

    public string SatisElemani { get; set; }

    /// <summary>
    /// KarOrani, Kazanc and Maliyet are stored values, not derived here. Any ratio computed from
    /// Maliyet must guard against null and 0.
    /// </summary>
    public double? KarOrani { get; set; }

    public double? Maliyet { get; set; }

    public string Clspecode { get; set; }

    public string Clcyphcode { get; set; }

    public string Addr1 { get; set; }

    public string Addr2 { get; set; }

    public string Taxnr { get; set; }

    public string Tckno { get; set; }

    public string Taxoffice { get; set; }

    /// <summary>
    /// A string, separate from the numeric Trcode documented above. Nothing in this type links the
    /// two.
    /// </summary>
    public string Fichetype { get; set; }

    public string Odemeplan { get; set; }
}
