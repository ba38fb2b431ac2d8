namespace ManagementDataAccess.Entities;

/// <summary>
/// Logo REST belgesinin kaydetme parametreleri
/// </summary>
public class DataObjectParameter
{
    /// <summary>
    /// Defaults to false, so the flag is sent as false unless a caller sets it.
    /// </summary>
    public bool ApplyCampaignOnPreSave { get; set; }
}
