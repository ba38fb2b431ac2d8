/*
 * Stores four numbered approval stages side by side, plus Ordficheref as a nullable reference.
 * Each stage is a flag with date, user id, user code, user name and text columns. The stages are
 * plain columns, so nothing here forces one stage to follow another.
 */
using System;

#pragma warning disable CS8618

namespace ManagementDataAccess.Models;

/// <summary>Sipariş onay durumları</summary>
public class ValvonixApproved
{
    public int Logicalref { get; set; }

    public int? Ordficheref { get; set; }

    /// <summary>
    /// Approve1 and Approve3 are non-nullable ints that default to 0, while Approve2 and Approve4
    /// are nullable. Only the even stages can therefore tell unset apart from 0.
    /// </summary>
    public int Approve1 { get; set; }

    public DateTime? Approve1date { get; set; }

    public int? Approve1user { get; set; }

    public string? Approve1usercode { get; set; }

    public string? Approve1username { get; set; }

    public string? Approve1text { get; set; }

    public int? Approve2 { get; set; }

    public DateTime? Approve2date { get; set; }

    public int? Approve2user { get; set; }

    public string? Approve2usercode { get; set; }

    public string? Approve2username { get; set; }

    public string? Approve2text { get; set; }

    public int Approve3 { get; set; }

    public DateTime? Approve3date { get; set; }

    public int? Approve3user { get; set; }

    public string? Approve3usercode { get; set; }

    public string? Approve3username { get; set; }

    public string? Approve3text { get; set; }

    public int? Approve4 { get; set; }

    public DateTime? Approve4date { get; set; }

    public int? Approve4user { get; set; }

    public string? Approve4usercode { get; set; }

    public string? Approve4username { get; set; }

    /// <summary>
    /// The fourth stage's text column is named Approvetext, without the stage number the other
    /// three carry.
    /// </summary>
    public string? Approvetext { get; set; }
}
