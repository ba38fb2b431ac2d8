/*
 * Each row carries four approval slots, each with a flag, a date, a user reference and a text.
 * Approve1 and Approve3 are non-nullable ints that read 0 when unset, while Approve2 and Approve4
 * allow null.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models;

/// <summary>Fiş onayı (LG_{firma}_{dönem}_APPROVE): Belge/FisOnaylama ile eklenir/güncellenir, FisOnayKaldir ile silinir.
/// Sütunlar onay görünümünün (ValvonixApproved) onay sütunlarıdır</summary>
public class LgApprove
{
    [Key]
    public int Logicalref { get; set; }

    public int? Ordficheref { get; set; }

    public int Approve1 { get; set; }

    public DateTime? Approve1date { get; set; }

    public int? Approve1user { get; set; }

    public string? Approve1text { get; set; }

    public int? Approve2 { get; set; }

    public DateTime? Approve2date { get; set; }

    public int? Approve2user { get; set; }

    public string? Approve2text { get; set; }

    public int Approve3 { get; set; }

    public DateTime? Approve3date { get; set; }

    public int? Approve3user { get; set; }

    public string? Approve3text { get; set; }

    public int? Approve4 { get; set; }

    public DateTime? Approve4date { get; set; }

    public int? Approve4user { get; set; }

    /// <summary>
    /// Slot four's text column is named Approvetext, without the digit the other slots use, so
    /// mapping code must use that exact name.
    /// </summary>
    public string? Approvetext { get; set; }
}
