/*
 * Runs day-end report queries in raw SQL against a CLFLINE table whose name is built from the
 * firmaNo and donemNo settings, using one LogoContext created per instance. Both methods apply the
 * same filter: DATE_, read in style 104, must fall between date1 and date2 inclusive. salesmanRefs
 * is a comma-separated list: null or empty means all lines, -1 adds lines with a null SALESMANREF
 * or an empty SLSMAN_NAME, and other ids match SALESMANREF.
 */
using ManagementDataAccess.Models;
using ManagementDataAccess.Dto;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ManagementBusiness.Business
{
    public class BllFonksiyon
    {
        private readonly LogoContext _context;

        public BllFonksiyon()
        {
            _context = new LogoContext();
        }

        public async Task<List<GunSonuRaporuDto>> GunSonuRaporu(DateTime date1, DateTime date2,string salesmanRefs)
        {
            var _ortak = new ManagementDataAccess.Ortak();

            var ayarlar = _ortak.ayarlar();
            var clfline = $"VALVONIX_{ayarlar["firmaNo"]}_{ayarlar["donemNo"]}_CLFLINE";

            // Wrapping both sides in commas keeps matching to whole ids, so "3,-1" becomes
            // ",3,-1," and matches SALESMANREF 3 but not 13. Debit and credit are summed per
            // FICHETYPE.
            var query = $@"SELECT FICHETYPE AS Fichetype,SUM(DEBIT) AS ToplamBorc,SUM(CREDIT) AS ToplamAlacak FROM {clfline} WHERE CONVERT(DATE, DATE_, 104) BETWEEN @p0 AND @p1
    AND (
        @p2 IS NULL
        OR @p2 = ''
        OR CHARINDEX(',-1,', ',' + @p2 + ',') > 0 AND (SALESMANREF IS NULL OR SLSMAN_NAME = '')
        OR CHARINDEX(',' + CAST(SALESMANREF AS NVARCHAR) + ',', ',' + @p2 + ',') > 0
    )
GROUP BY 
    FICHETYPE
";
            return await _context.Set<GunSonuRaporuDto>()
                .FromSqlRaw(query, date1, date2, salesmanRefs)
                .ToListAsync();
        }
        public async Task<List<ClfLineDto>> GunSonuRaporuDetayli(DateTime date1, DateTime date2, string salesmanRefs)
        {
            var _ortak = new ManagementDataAccess.Ortak();

            var ayarlar = _ortak.ayarlar();
            var clfline = $"VALVONIX_{ayarlar["firmaNo"]}_{ayarlar["donemNo"]}_CLFLINE";

            var query = $@"SELECT * FROM {clfline} WHERE CONVERT(DATE, DATE_, 104) BETWEEN @p0 AND @p1
    AND (
        @p2 IS NULL
        OR @p2 = ''
        OR CHARINDEX(',-1,', ',' + @p2 + ',') > 0 AND (SALESMANREF IS NULL OR SLSMAN_NAME = '')
        OR CHARINDEX(',' + CAST(SALESMANREF AS NVARCHAR) + ',', ',' + @p2 + ',') > 0
    )
";
            // Returns every matching line with all columns instead of per-FICHETYPE totals.
            return await _context.Set<ClfLineDto>()
                .FromSqlRaw(query, date1, date2, salesmanRefs)
                .ToListAsync();
        }


    }
}
