/*
 * Holds one result column's name and database type name for report output.
 */
namespace ManagementService.Controllers;
public class DataProperty
    {
        public string Name { get; set; }
        public string TypeName { get; set; }
    }
