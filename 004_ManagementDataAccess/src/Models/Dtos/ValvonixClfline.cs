using System;

namespace ManagementDataAccess.Models;

public partial class ValvonixClfline
{
    public int Logicalref { get; set; }

    public int? Clientref { get; set; }

    public DateTime? Date { get; set; }

    public string Tranno { get; set; }

    public string Code { get; set; }

    public string Definition { get; set; }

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
    public string Fichetype { get; set; }

    /// <summary>
    /// The numbered list above sits on Fichetype, which is a string. This member is a short?, so
    /// the two need a conversion before they can be compared.
    /// </summary>
    public short? Trcode { get; set; }

    public int? Sourcefref { get; set; }

    /// <summary>
    /// Debit, Credit and the Cari amounts are double?. A lifted sum with a null operand is null, so
    /// 100 + null gives null, not 100.
    /// </summary>
    public double? Debit { get; set; }

    public double? Credit { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public string Specode { get; set; }

    public string Cyphcode { get; set; }

    public string Lineexp { get; set; }

    public string Docode { get; set; }

    /// <summary>
    /// A short? rather than a bool, so a filter must name the numeric value it wants and say how
    /// null is treated.
    /// </summary>
    public short? Cancelled { get; set; }

    public string Tradinggrp { get; set; }

    public int? Salesmanref { get; set; }

    public string SlsmanCode { get; set; }

    public string SlsmanName { get; set; }

    public string Clspecode { get; set; }

    public string Clcyphcode { get; set; }

    public double? Cariborc { get; set; }

    public double? Carialacak { get; set; }

    /// <summary>
    /// Set on its own and not derived from Cariborc and Carialacak in this type.
    /// </summary>
    public double? Bakiye { get; set; }

}
