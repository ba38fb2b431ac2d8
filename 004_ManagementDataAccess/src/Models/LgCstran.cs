/*
 * Holds one row as a plain mutable object for Entity Framework Core, with no methods or navigation
 * properties. Logicalref is the only non-nullable property, so every other value may be null, and
 * links to other rows exist only as int? fields.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace ManagementDataAccess.Models;

public class LgCstran
{
    public int Logicalref { get; set; }

    public DateTime? Date { get; set; }

    public int? Csref { get; set; }

    /// <summary>
    /// Rollref has no navigation property beside it, so following it needs an explicit query or
    /// join.
    /// </summary>
    public int? Rollref { get; set; }

    public short? Trcode { get; set; }

    public short? Accounted { get; set; }

    public short? Devir { get; set; }

    public short? Status { get; set; }

    public short? Cardmd { get; set; }

    public int? Cardref { get; set; }

    public short? Statno { get; set; }

    /// <summary>
    /// Statno and Lineno are short?, so they hold values only up to 32767.
    /// </summary>
    public short? Lineno { get; set; }

    public int? Accref { get; set; }

    public int? Costref { get; set; }

    public int? Crsaccref { get; set; }

    public int? Crscostref { get; set; }

    public short? Fromcash { get; set; }

    public short? Cancelled { get; set; }

    public short? Lineexctyp { get; set; }

    public short? Opstat { get; set; }

    public short? Siteid { get; set; }

    public short? Recstatus { get; set; }

    public int? Orglogicref { get; set; }

    public int? Provlnaccref { get; set; }

    public int? Provlncostref { get; set; }

    public short? Affectcollatrl { get; set; }

    public short? Affectrisk { get; set; }

    public string? Orglogoid { get; set; }

    public short? Usegirorate { get; set; }

    public short? Frombank { get; set; }

    public short? Useraisedval { get; set; }

    public int? Claccref { get; set; }

    public int? Clcostref { get; set; }

    /// <summary>
    /// Guid is stored as a string? here, as in the other models, so comparisons are string
    /// comparisons.
    /// </summary>
    public string? Guid { get; set; }

    public int? Bncreref { get; set; }

}
