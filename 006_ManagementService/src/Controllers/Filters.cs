/*
 * Plain bag of criteria with no logic: text fields default to empty, tumunuGetir to null, and the
 * other nullable numbers to -1, so unset and explicit null differ.
 */
namespace ManagementService.Controllers;
public class CariFiltre
{
	public bool? tumunuGetir { get; set; }
	public string aranan { get; set; } = "";
	public string yetkiKodu { get; set; } = "";
	public string ozelKodu1 {get;set;} = "";
	public string ozelKodu2 {get;set;} = "";
	public string ozelKodu3 {get;set;} = "";
	public string ozelKodu4 {get;set;} = "";
	public string ozelKodu5 {get;set;} = "";
	public string orderDay { get; set; } = "";
	public string sehir { get; set; } = "";
	public short? firmaTuru { get; set; } = -1;
	public short? aktiflik { get; set; } = -1;
	public int? cariBorcAlacak {get;set;} = -1;
}
