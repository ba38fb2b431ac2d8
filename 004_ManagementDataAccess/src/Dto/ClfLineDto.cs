/*
 * Carries one account movement line for the end-of-day report. It holds the line's own fields, the
 * salesman's code and name, the account's special and authority codes, and three further amounts:
 * Cariborc, Carialacak and Bakiye. Every property except Logicalref is nullable, so absent values
 * stay null rather than 0.
 */
namespace ManagementDataAccess.Dto;

/// <summary>
/// Gün sonu raporu detayı: VALVONIX_{firma}_{donem}_CLFLINE satırı (ValvonixClfline'ın alanları)
/// </summary>
public class ClfLineDto
{
    public int Logicalref { get; set; }

    public int? Clientref { get; set; }

    public DateTime? Date { get; set; }

    public string? Tranno { get; set; }

    public string? Code { get; set; }

    public string? Definition { get; set; }

    public string? Fichetype { get; set; }

    public short? Trcode { get; set; }

    public int? Sourcefref { get; set; }

    /// <summary>
    /// Debit and Credit are separate nullable values; nothing in this class derives one from the
    /// other or from Bakiye.
    /// </summary>
    public double? Debit { get; set; }

    public double? Credit { get; set; }

    public short? Branch { get; set; }

    public short? Department { get; set; }

    public string? Specode { get; set; }

    public string? Cyphcode { get; set; }

    public string? Lineexp { get; set; }

    public string? Docode { get; set; }

    /// <summary>
    /// Cancelled is kept as a nullable short, not a bool.
    /// </summary>
    public short? Cancelled { get; set; }

    public string? Tradinggrp { get; set; }

    public int? Salesmanref { get; set; }

    public string? SlsmanCode { get; set; }

    public string? SlsmanName { get; set; }

    public string? Clspecode { get; set; }

    public string? Clcyphcode { get; set; }

    public double? Cariborc { get; set; }

    public double? Carialacak { get; set; }

    public double? Bakiye { get; set; }
}
