/*
 * Mirrors one line of a Logo REST document, with property names written in the service's
 * upper-case field style. Most numeric fields are non-nullable and default to 0, while the
 * reserve, due date, payment, salesman and some currency fields are nullable and stay null unless
 * set.
 */
namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo REST belge satırı (TYPE 0 malzeme, 1 promosyon, 2 indirim, 4 hizmet)
/// </summary>
public class Item
{
    public int TYPE { get; set; }

    public int DETAIL_LEVEL { get; set; }

    public int STOCKREF { get; set; }

    public int VARIANTREF { get; set; }

    public double QUANTITY { get; set; }

    public double PRICE { get; set; }

    public double DISCOUNT_RATE { get; set; }

    /// <summary>
    /// UNIT_CONV1 to UNIT_CONV8 are eight independent values with no shared logic.
    /// </summary>
    public double UNIT_CONV1 { get; set; }

    public double UNIT_CONV2 { get; set; }

    public double UNIT_CONV3 { get; set; }

    public double UNIT_CONV4 { get; set; }

    public double UNIT_CONV5 { get; set; }

    public double UNIT_CONV6 { get; set; }

    public double UNIT_CONV7 { get; set; }

    public double UNIT_CONV8 { get; set; }

    /// <summary>
    /// VAT_RATE is typed as object, so it accepts a number or any other value the caller assigns.
    /// </summary>
    public object VAT_RATE { get; set; }

    public short VAT_INCLUDED { get; set; }

    public int UOMREF { get; set; }

    public int USREF { get; set; }

    public int EDT_CURR { get; set; }

    public double EDT_PRICE { get; set; }

    public int CURR_PRICE { get; set; }

    /// <summary>
    /// CURR_TRANSACTIN and CURR_TRANSACTION are separate properties; setting one leaves the other
    /// null.
    /// </summary>
    public short? CURR_TRANSACTIN { get; set; }

    public short? CURR_TRANSACTION { get; set; }

    public double RC_NET { get; set; }

    public double? RC_XRATE { get; set; }

    public string? TRANS_DESCRIPTION { get; set; }

    public string? DESCRIPTION { get; set; }

    public string? AUXIL_CODE2 { get; set; }

    /// <summary>
    /// SOURCE_WH/SOURCE_COST_GRP and SOURCEINDEX/SOURCECOSTGRP are independent pairs, and filling
    /// one pair leaves the other at 0.
    /// </summary>
    public short SOURCE_WH { get; set; }

    public short SOURCE_COST_GRP { get; set; }

    public short SOURCEINDEX { get; set; }

    public short SOURCECOSTGRP { get; set; }

    public short? ORDER_RESERVE { get; set; }

    public double? RESERVE_AMOUNT { get; set; }

    public DateTime? RESERVE_DATE { get; set; }

    public DateTime? DUE_DATE { get; set; }

    public int? PAYDEFREF { get; set; }

    public int? SALESMANREF { get; set; }

    public int CMPG_LINE_REF { get; set; }

    public int ORDER_REFERENCE { get; set; }

    public int RET_COST_TYPE { get; set; }
}
