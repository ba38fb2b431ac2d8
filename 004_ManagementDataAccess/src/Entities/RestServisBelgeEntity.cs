/*
 * Shapes a sales or purchase order, dispatch or invoice document for the Logo REST service. Header
 * fields use the service's upper-case naming, the lines sit under TRANSACTIONS, and the save
 * options are in DataObjectParameter. Non-nullable numbers default to 0, so any field the caller
 * leaves unset is sent as 0 rather than omitted.
 */
namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo REST servisi sipariş, irsaliye ve fatura belgesi (salesOrders, purchaseOrders, salesDispatches, purchaseDispatches, salesInvoices, purchaseInvoices)
/// </summary>
public class RestServisBelgeEntity
{
    public int INTERNAL_REFERENCE { get; set; }

    public short TYPE { get; set; }

    public string? NUMBER { get; set; }

    public string? DOC_NUMBER { get; set; }

    /// <summary>
    /// DATE is non-nullable while DOC_DATE and SHIP_DATE may be null; TIME and SHIP_TIME hold times
    /// as integers.
    /// </summary>
    public DateTime DATE { get; set; }

    public int TIME { get; set; }

    public DateTime? DOC_DATE { get; set; }

    public DateTime? SHIP_DATE { get; set; }

    public int SHIP_TIME { get; set; }

    public string? AUTH_CODE { get; set; }

    public string? AUXIL_CODE { get; set; }

    public string? ARP_CODE { get; set; }

    public int CLIENTREF { get; set; }

    public string? NOTES1 { get; set; }

    public string? NOTES2 { get; set; }

    public string? NOTES3 { get; set; }

    public string? NOTES4 { get; set; }

    public string? SHIPPING_AGENT { get; set; }

    public string? SHIPMENT_TYPE { get; set; }

    public string? PROJECT_CODE { get; set; }

    public short SOURCE_WH { get; set; }

    public short SOURCE_COST_GRP { get; set; }

    public int SALESMANREF { get; set; }

    public short ORDER_STATUS { get; set; }

    public int PAYDEFREF { get; set; }

    public short DIVISION { get; set; }

    public short FACTORY { get; set; }

    public short DEPARTMENT { get; set; }

    public string? TRADING_GRP { get; set; }

    /// <summary>
    /// CURRSEL_TOTAL is non-nullable and CURRSEL_TOTALS is nullable; they are distinct properties.
    /// </summary>
    public int CURRSEL_TOTAL { get; set; }

    public int? CURRSEL_TOTALS { get; set; }

    public int? CURRSEL_DETAILS { get; set; }

    /// <summary>
    /// CURR_TRANSACTIN and CURR_TRANSACTION are separate properties, as in Item.
    /// </summary>
    public short? CURR_TRANSACTIN { get; set; }

    public short? CURR_TRANSACTION { get; set; }

    public short? CURR_INVOICE { get; set; }

    public double? TC_RATE { get; set; }

    public double? TC_XRATE { get; set; }

    public double RC_NET { get; set; }

    public double? RC_XRATE { get; set; }

    /// <summary>
    /// The e-invoice flag and the instead-of-dispatch flags are shorts that default to 0.
    /// </summary>
    public short EINVOICE { get; set; }

    public short? EINVOICE_PROFILEID { get; set; }

    public short EINSTEAD_OF_DISPATCH { get; set; }

    public short EARCHIVEDETR_INSTEADOFDESP { get; set; }

    public string? GUID { get; set; }

    /// <summary>
    /// TRANSACTIONS has no initializer, so it is null until set, whereas DataObjectParameter starts
    /// as a new instance with ApplyCampaignOnPreSave false.
    /// </summary>
    public TRANSACTIONS TRANSACTIONS { get; set; }

    public DataObjectParameter DataObjectParameter { get; set; } = new DataObjectParameter();
}
