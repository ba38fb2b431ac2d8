/*
 * Runs a stored procedure chosen by firm and period and maps its rows to DvItemsProc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using Microsoft.EntityFrameworkCore;

namespace ManagementBusiness.Business.Views
{
    public class BllDvItemsProc : Repository<DvItemsProc>
    { 
        /// <summary>
        /// firmaNo and donemNo are read from LogoContext when the object is built and become part
        /// of the procedure name: for example, 001 and 01 give DV_PROC_001_01_ITEMS.
        /// </summary>
        private readonly string firmaNo = LogoContext.firmaNo;
        private readonly string donemNo = LogoContext.donemNo;      
        public async Task<List<DvItemsProc>> GetDvItemsProcAsync(int stokId, string clientCode, string clSpecode, string clCyphcode)
        { 

            // The doubled braces leave {0} to {3} in the text, and FromSqlRaw binds these to the
            // four arguments as parameters, in that order.
            string sql = $"EXEC DV_PROC_{firmaNo}_{donemNo}_ITEMS @StokId = {{0}}, @ClientCode = {{1}}, @clSpecode = {{2}} ,@ClCyphcode = {{3}}";

            return await context.Set<DvItemsProc>().FromSqlRaw(sql, stokId, clientCode, clSpecode, clCyphcode).ToListAsync();
        }

    }
}
