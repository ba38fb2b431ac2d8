/*
 * Entity shape for one row of a table or view, annotated so EF Core and DataAnnotations validation
 * know its key and string limits. It holds no behaviour and relates to other rows only through
 * integer columns such as CLIENTREF, SALESMANREF and the LOGO_ ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LogPos.DAL.Models;

public class DPV_TAHSILATLAR
{
    /// <summary>
    /// ID and TRCODEEXP together make the key, with Column Order 0 and 1 ranking them.
    /// DatabaseGeneratedOption.None means the database creates no ID, so the caller sets it on
    /// every new row.
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int ID { get; set; }

    /// <summary>
    /// StringLength caps the text for validation and gives EF Core the column size, so a longer
    /// value fails validation.
    /// </summary>
    [StringLength(16)]
    public string? FICHENO { get; set; }

    public DateTime? DATE_ { get; set; }

    public int? MONTH_ { get; set; }

    public int? YEAR_ { get; set; }

    /// <summary>
    /// This is the only non-nullable string and a key part, so it needs a value on every row.
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [StringLength(21)]
    public string TRCODEEXP { get; set; }

    public short? TRCODE { get; set; }

    [StringLength(37)]
    public string? GUID { get; set; }

    public int? CLIENTREF { get; set; }

    [StringLength(11)]
    public string? CYPHCODE { get; set; }

    public short? DEPARTMENT { get; set; }

    [StringLength(17)]
    public string? CODE { get; set; }

    [StringLength(201)]
    public string? DEFINITION_ { get; set; }

    [StringLength(21)]
    public string? CITY { get; set; }

    [StringLength(51)]
    public string? TOWN { get; set; }

    [StringLength(33)]
    public string? DOCODE { get; set; }

    [StringLength(11)]
    public string? SPECODE { get; set; }

    public double? NETTOTAL { get; set; }

    [StringLength(150)]
    public string? GENEXP1 { get; set; }

    public int? SALESMANREF { get; set; }

    [StringLength(51)]
    public string? ADI_SOYADI { get; set; }

    public short? STATUS { get; set; }

    public int? Z_SIRANO { get; set; }

    [StringLength(16)]
    public string? ZNO { get; set; }

    public int? LOGO_SATICI_ID { get; set; }

    public int? LOGO_DEPO_ID { get; set; }

    public int? LOGO_ISYERI_ID { get; set; }

    public int? LOGO_BOLUM_ID { get; set; }

    public int? LOGO_KASA_ID { get; set; }

    public int? LOGO_POS_ID { get; set; }

    public int? LOGO_BANKA_ID { get; set; }
}
