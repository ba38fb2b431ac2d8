/*
 * Holds one record as a flat set of auto-properties with public getters and setters and no
 * behaviour. Every value except the key is nullable, so a missing value reads as null rather than
 * zero or an empty string.
 */
using System.ComponentModel.DataAnnotations;

namespace ManagementDataAccess.Models
{
    public class ValvonixPos
    {
        /// <summary>
        /// KeyAttribute from DataAnnotations marks Logicalref as the value that identifies a
        /// record. Because it is a non-nullable int, it defaults to 0 until it is assigned.
        /// </summary>
        [Key]
        public int Logicalref { get; set; }
        public string? Code { get; set; }
        public string? Definition { get; set; }
        public string? Specode { get; set; }
        public string? Cyphcode { get; set; }
        public int? Clientref { get; set; }
        public DateTime? Tarih { get; set; }
        public string? IpAdress { get; set; }
        public string? UserAgent { get; set; }
        public string? FirmDefinition { get; set; }
        public string? CustomerName { get; set; }
        public double? Total { get; set; }
        public string? CardNumber { get; set; }
        public int? TallyTrade { get; set; }
        public string? Lineexp { get; set; }
        public int? Branch { get; set; }
        public int? Bankaref { get; set; }
        public int? Bankaccref { get; set; }
        public int? ErpStatus { get; set; }
        public int? Status { get; set; }
        public string? StatusCode { get; set; }
        public string? StatusExp { get; set; }
        public string? Guid { get; set; }
    }
}
