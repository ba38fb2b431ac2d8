/*
 * Row keyed by Logicalref through the Key attribute. It holds Amount, Debit and Credit, their
 * Cur-suffixed counterparts DebitCur and CreditCur, and Bakiye and DovizliBakiye as stored values.
 * Nothing here computes a balance from the debit and credit columns, and DetaylarJson is kept as
 * unparsed text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

public class ValvonixCariDetayliEkstre
{
    [Key]
    public int Logicalref { get; set; }

    public int? Clientref { get; set; }

    public int? Sourcefref { get; set; }

    public DateTime? Date { get; set; }

    public string? Tranno { get; set; }

    public short? Trcode { get; set; }

    public string? Lineexp { get; set; }

    public short? Modulenr { get; set; }

    public int? Ftime { get; set; }

    public double? Amount { get; set; }

    public string? Cyphcode { get; set; }

    public double? Debit { get; set; }

    public double? Credit { get; set; }

    public short? Trcurr { get; set; }

    public double? Trnet { get; set; }

    public double? DebitCur { get; set; }

    public double? CreditCur { get; set; }

    public string? Docode { get; set; }

    public string? IslemAdi { get; set; }

    public string? IslemAdiKisa { get; set; }

    public double? Bakiye { get; set; }

    public double? DovizliBakiye { get; set; }

    public string? DetaylarJson { get; set; }
}
