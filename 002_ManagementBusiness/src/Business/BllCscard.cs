/*
 * Builds one LgCscard row from the caller's arguments and a CekSenetBilgi object, fills every
 * other column with fixed zero or empty defaults, saves it through a new BllCscard repository
 * instance and returns the entity. The creation time is taken once in the initializer and then
 * split into hour, minute and second fields. A Portfoyno longer than eight characters is first
 * saved as a placeholder and then rewritten from the row's Logicalref with a second Update. The
 * returned entity has therefore been written either once or twice.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllCscard:Repository<LgCscard>
{
    /// <summary>
    /// csBilgi must not be null, because the initializer reads its fields directly.
    /// </summary>
    public LgCscard CekSenetGirisi(short durum, string seriNo, string bankaAdi, string baslik, double tutar, short tip,int salesManRef, string fisNo, string trdGrp,CekSenetBilgi csBilgi, short affectRisk,double trNet, Int16? trCurr,Double? trRate, Int16? branch)
    {
        // A null trCurr is stored as 0 with Lineexctyp 0, and any other value is stored as given
        // with Lineexctyp 2. A null trRate becomes 1. Setdate formats today as a short date string
        // and parses it back, which keeps only the date at midnight. CapiblockCreadeddate keeps
        // the full current time.
        var cs = new LgCscard()
        {
            Doc = tip,
            Currstat = durum,
            Ourbankref = 0,
            Portfoyno = fisNo,
            Serino = fisNo,
            Bankname = csBilgi.cekBankaAdi,
            Specode = "",
            Cyphcode = "",
            City = "",
            Owing = csBilgi.borclu,
            Kefil = "",
            Muhabir = csBilgi.muhabirSube,
            Branch = 0,
            Duedate = csBilgi.vadeTarihi,
            Setdate = DateTime.Parse(DateTime.Now.ToShortDateString()),
            Stamp = 0,
            Amount = tutar,
            Trcurr = trCurr == null ? (Int16)0 : trCurr,
            Trrate = trRate == null ? 1 : trRate,
            Trnet = trNet,
            Reportrate = 0,
            Reportnet = 0,
            Riskupdate = 0,
            Devir = 0,
            Inuse = 1,
            Extenref = 0,
            CapiblockCreatedby = 1,
            CapiblockCreadeddate = DateTime.Now,
            CapiblockModifiedby = 0,
            CapiblockModifiedhour =0,
            CapiblockModifiedmin = 0,
            CapiblockModifiedsec = 0,
            Collreprate = 0,
            Colltrrate = 0,
            Cancelled = 0,
            Lineexctyp =trCurr==null?short.Parse("0"):short.Parse("2"),
            Textinc = 0,
            Siteid = 0,
            Recstatus = 0,
            Orglogicref = 0,
            Wfstatus = 0,
            Bnbranchno = csBilgi.cekBankaSube,
            Bnaccountno = csBilgi.cekHesapNO,
            Deptaddr1 = "",
            Deptaddr2 = "",
            Deptcity = "",
            Deptcitycode = "",
            Deptcountry= "",
            Deptcountrycode = "",
            Deptpostcode = "",
            Depttelnrs1 = "",
            Depttelnrs2 ="",
            Deptfaxnr ="",
            Depttown="",
            Depttowncode="",
            Deptdistrict="",
            Deptdistrictcode ="",
            Opstat = 0,
            Printcnt = 0,
            Newserino = csBilgi.seriNo,
            Projectref = 0,
            Telcodes1 = "",
            Telcodes2 = "",
            Faxcode = "",
            Affectcollatrl = 0,
            Collatrollref = 0,
            Collatcardref = 0,
            Affectrisk = affectRisk,
            Giroreprate = 0,
            Girotrrate = 0,
            Orglogoid = "",
            Giroamount = 0,
            Girorepnet= 0,
            Usegirorate = 0,
            Taxnr="",
            Iban = csBilgi.cekIBAN,
            Tradinggrp = trdGrp,
            Useraisedval = 0,
            Raisedvalamount = 0,
            Raisedvalrepnet = 0,
            Salesmanref = salesManRef,
            Subduration = 0,
            Degactive = 0,
           Degcurr = 0,
           Degcurrrate = 0,
           Ciro = csBilgi.ciro,
           Kefil2 ="",
           Guid = Guid.NewGuid().ToString(),
           Offerref = 0
        };
        // Hour, minute and second are all read from the CapiblockCreadeddate already set, so they
        // describe one instant; 14:05:09 gives 14, 5 and 9.
        cs.CapiblockCreatedhour = short.Parse(cs.CapiblockCreadeddate.Value.Hour.ToString());
        cs.CapiblockCreatedmin = short.Parse(cs.CapiblockCreadeddate.Value.Minute.ToString());
        cs.CapiblockCreatedsec = short.Parse(cs.CapiblockCreadeddate.Value.Second.ToString());
         // Portfoyno was copied from fisNo. A value longer than eight characters, such as the
         // nine-character "ABC123456", is replaced by "-1" before the first save.
         if (cs.Portfoyno.Length > 8) {
            cs.Portfoyno = "-1";
        }
        new BllCscard().Add(cs);
        // A row saved with the placeholder is renamed to "X" followed by Logicalref as it stands
        // after Add, so Logicalref 57 gives "X57". The row is then written again with Update.
        if (cs.Portfoyno == "-1") {
            cs.Portfoyno = "X" + cs.Logicalref;
            new BllCscard().Update(cs);
        }
        return cs;    
    }
}
