/*
 * Serves POST endpoints that list stored report definitions and run one report's stored SQL text.
 * The query endpoint opens a new SqlConnection from the configured connection string and records
 * each column's name and database type as DataProperty. It reads every row into an ExpandoObject
 * keyed by column name, narrows the rows in memory with the optional id arguments, and returns
 * columns plus rows inside IslemSonucu. Errors are caught and reported in that envelope with HTTP
 * 200.
 */
using System.Data;
using System.Dynamic;
using ManagementDataAccess;
using ManagementDataAccess.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using ManagementCore.BasicAuthenticationProvider;

namespace ManagementService.Controllers;
[Route("api/[controller]")]
[ApiController]

public class DinamikRaporController : Base.TBaseController
{
	/// <summary>
	/// One context per controller instance, used by both actions.
	/// </summary>
	private LogoContext model = new LogoContext();
	public DinamikRaporController(IHttpContextAccessor httpContextAccessor, IBasicAuthenticationProvider basicAuthenticationProvider) : base(httpContextAccessor, basicAuthenticationProvider)
	{
	}

	[HttpPost("DinamikRaporListesi")]
	public IActionResult DinamikRaporListesi()
	{
		var islemSonucu = new IslemSonucu();
		try
		{
			islemSonucu.SonucJSON = model.DvRaporlar.ToList();
		}
		catch (Exception ex)
		{
			islemSonucu.Sonuc = 99;
			islemSonucu.SonucEx = ex;
		}
		return Ok(islemSonucu);
	}

	[HttpPost("GetBaseTableWithDynamicQuery")]
    public IActionResult GetBaseTableWithDynamicQuery(int dinamikSayfaId, string raporKodu, int cariID = -1, int stokID = -1, int personelID = -1)
    {
        var islemSonucu = new IslemSonucu();

        try
        {
			string connectionString = new Ortak().ayarlar()["connectionString"];

			using SqlConnection connection = new SqlConnection(connectionString);
			connection.Open();

			List<DataProperty> sutunlar = new List<DataProperty>();
				List<IDictionary<string, object>> satirlar = new List<IDictionary<string, object>>();

			// A positive dinamikSayfaId wins over raporKodu: id 5 with code "X" matches by Id
			// only, while id 0 matches by RaporKodu.
			var _rapor = model.DvRaporlar.FirstOrDefault(a => dinamikSayfaId > 0 ? a.Id == dinamikSayfaId : a.RaporKodu == raporKodu)  ?? new DvRaporlar();
			var query = $@"{_rapor.SqlSorgu}";

			using (SqlCommand command = new SqlCommand(query, connection))
				using (SqlDataReader reader = command.ExecuteReader())
				{
					// Get column properties
					sutunlar = Enumerable.Range(0, reader.FieldCount)
											.Select(i => new DataProperty
											{
												Name = reader.GetName(i),
												TypeName = reader.GetDataTypeName(i)
											})
											.ToList();

					// Read data
					while (reader.Read())
					{
						// Create dynamic object using ExpandoObject
						IDictionary<string, object> item = new ExpandoObject();

						// Add properties to the dynamic object
						foreach (var sutun in sutunlar)
						{
								// Because values are looked up by name, duplicate column names
								// share one key, which holds the first matching column's value.
								item[sutun.Name] = reader[sutun.Name];
						}

						// Add dynamic object to the list
						satirlar.Add(item);
					}
				}
				// These filters run only after all rows are read, and they compare text forms, so
				// cariID 42 keeps rows whose ID prints as "42". If the ID column is missing, the
				// lookup throws and the catch handles it.
				if(cariID > 0)
					satirlar = satirlar.Where(a => a["ID"].ToString() == cariID.ToString()).ToList();
				
				if(stokID > 0)
					satirlar = satirlar.Where(a => a["SID"].ToString() == stokID.ToString()).ToList();
				
				if(personelID > 0)
					satirlar = satirlar.Where(a => a["PID"].ToString() == personelID.ToString()).ToList();

			islemSonucu.Sonuc = 1;
					islemSonucu.SonucJSON = new
					{
						sutunlar = sutunlar, 
						veriRows = satirlar
					};
			return Ok(islemSonucu);
		}
        catch (Exception ex)
        {
					islemSonucu.Sonuc = -99;
					islemSonucu.SonucEx = ex;
            return Ok(islemSonucu);
        }
    }
}
