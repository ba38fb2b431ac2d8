/*
 * Plain record of public auto-properties with no logic. Apart from Logicalref, every value is
 * nullable, and most codes and flags are typed as short?.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixSlsman
    {
        public int Logicalref { get; set; }
        public string? Code { get; set; }
        public string? Definition { get; set; }
        public short? Cardtype { get; set; }
        public string? Specode { get; set; }
        public string? Cyphcode { get; set; }
        public string? Position { get; set; }
        /// <summary>
        /// Creation and modification times are split into a DateTime? date plus separate short?
        /// hour, minute and second values. Nothing here combines them, so a full timestamp must be
        /// built by adding the three parts to the date: for example, a date at 00:00 with 14, 5 and
        /// 30 gives 14:05:30.
        /// </summary>
        public short? CapiblockCreatedby { get; set; }
        public DateTime? CapiblockCreadeddate { get; set; }
        public short? CapiblockCreatedhour { get; set; }
        public short? CapiblockCreatedmin { get; set; }
        public short? CapiblockCreatedsec { get; set; }
        public short? CapiblockModifiedby { get; set; }
        public DateTime? CapiblockModifieddate { get; set; }
        public short? CapiblockModifiedhour { get; set; }
        public short? CapiblockModifiedmin { get; set; }
        public short? CapiblockModifiedsec { get; set; }
        public short? Active { get; set; }
        public int? Siteid { get; set; }
        public int? Orglogicref { get; set; }
        public short? Userid { get; set; }
        public short? Deptid { get; set; }
        public short? Divisid { get; set; }
        public short? Firmnr { get; set; }
        public short? Recstatus { get; set; }
        public short? Typ { get; set; }
        public string? Telnumber { get; set; }
        public string? Emailaddr { get; set; }
    }
}
