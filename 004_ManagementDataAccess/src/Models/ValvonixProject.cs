/*
 * Plain data holder for one record: every property is a public auto-property with no logic, and no
 * property carries a key attribute.
 */
namespace ManagementDataAccess.Models
{
    public class ValvonixProject
    {
        public int Logicalref { get; set; }
        public short? Active { get; set; }
        public string? Code { get; set; }
        public string? Name { get; set; }
        public string? Prjrespon { get; set; }
        public DateTime? Begdate { get; set; }
        public DateTime? Enddate { get; set; }
        public short? Ioctrl { get; set; }
        public string? Cyphcode { get; set; }
        public string? Specode { get; set; }
        public string? Specode2 { get; set; }
        public string? Specode3 { get; set; }
        public string? Specode4 { get; set; }
        public string? Specode5 { get; set; }
        /// <summary>
        /// InTotal and OutTotal are non-nullable decimals, so an unset value is 0m and cannot be
        /// told apart from a real zero. The class does not compute either of them from other
        /// fields.
        /// </summary>
        public decimal InTotal { get; set; }
        public decimal OutTotal { get; set; }
    }
}
