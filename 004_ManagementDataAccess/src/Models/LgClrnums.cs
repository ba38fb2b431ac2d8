/*
 * Maps one row keyed by Logicalref holding a nullable Clcardref, a short Risktypes1 and a set of
 * double totals and factors. Nothing in the class computes a total, so each is stored as read.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class LgClrnums
{
    [Key]
    public int Logicalref { get; set; }

    public int? Clcardref { get; set; }

    public short? Risktypes1 { get; set; }

    public double? Accrisktotal { get; set; }

    /// <summary>
    /// Many totals come in pairs such as Accrisktotal and Repaccrisktotal; the two are separate
    /// doubles, and this class does not convert one into the other.
    /// </summary>
    public double? Repaccrisktotal { get; set; }

    public double? Risktotal { get; set; }

    public double? Ordrisktotal { get; set; }

    public double? Repordrisktotal { get; set; }

    public double? Ordrisktotalsugg { get; set; }

    public double? Repordrisktotalsugg { get; set; }

    public double? Desprisktotal { get; set; }

    public double? Repdesprisktotal { get; set; }

    public double? Cek1Debit { get; set; }

    public double? Cekcurr1Debit { get; set; }

    public double? Senet1Debit { get; set; }

    public double? Senetcurr1Debit { get; set; }

    public double? Cstcsrisktotal { get; set; }

    public double? Repcstcsrisktotal { get; set; }

    public double? Cstcsownrisktotal { get; set; }

    public double? Repcstcsownrisktot { get; set; }

    public double? Cstcscirorisktotal { get; set; }

    public double? Repcstcscirorisktot { get; set; }

    public double? Cstcekriskfactor { get; set; }

    public double? Cstsenetriskfactor { get; set; }

    public double? Cstcirocekriskfac { get; set; }

    public double? Cstcirosenetriskfac { get; set; }
}
