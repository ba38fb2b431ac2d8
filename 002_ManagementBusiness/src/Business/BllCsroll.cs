/*
 * Creates one LgCsroll row from the caller's figures and sets all remaining columns to fixed
 * defaults. It saves the row through a new BllCsroll repository instance and returns the saved
 * entity. The Date column holds only today's date, while the creation time parts come from one
 * DateTime.Now taken in the initializer.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllCsroll:Repository<LgCsroll>
{
 /// <summary>
 /// aciklama, affectRisk, branch and department are optional. A null aciklama is stored as an empty
 /// Genexp1, and a null trCurr or trRate becomes 0 or 1. Branch and Department take the nullable
 /// arguments as given, so an explicit null is kept. kalanGunSayisi goes straight into Averageage
 /// and tutar into Total, with Doccnt fixed at 1.
 /// </summary>
 public LgCsroll CekSenetBordro(int  cariID, short trCode, int kalanGunSayisi,double tutar,int salesManRef,string fisNo,string trdGrp,double trNet, Double? trRate, Int16? trCurr,string? aciklama=null,short affectRisk=0, Int16? branch= 0, Int16? department = 0)
    {
        var rl = new LgCsroll()
        {
            Cardref = cariID,
            Centerref = 0 ,
            Rollno = fisNo,
            Specode = "",
            Cyphcode = "",
            Date = DateTime.Parse(DateTime.Now.ToShortDateString()),
            Trcode = trCode,
            Branch = branch,
            Department = department,
            Destbranch = 0,
            Destdepartment = 0,
            Cardmd = 5,
            Proctype = 0,
            Onepayline = 0,
            Fromcash = 0,
            Accounted = 0,
            Averageage = kalanGunSayisi,
            Doccnt = 1,
            Printcnt = 0,
            Total = tutar,
            Trcurr = trCurr == null ? (Int16)0 : trCurr,
            Trrate = trRate == null ? 1 : trRate,
            Trnet = trNet,
            Reportrate = 0,
            Reportnet = 0,
            Genexp1 = aciklama == null ? "" : aciklama,
            Genexp2 = "",
            Genexp3 = "",
            Genexp4 = "",
            Accficheref = 0,
            Cashtransref = 0,
            Accref = 0,
            CapiblockCreatedby = 1,
            CapiblockCreadeddate = DateTime.Now,
            CapiblockModifiedby = 0,
            CapiblockModifiedhour = 0,
            CapiblockModifiedmin = 0,
            CapiblockModifiedsec = 0,
            Cancelled = 0,
            Cancelledacc = 0,
            Tradinggrp = trdGrp,
            Genexctyp = 3,
            Lineexctyp = 0,
            Textinc = 0,
            Siteid = 0,
            Recstatus = 1,
            Orglogicref = 0,
            Wfstatus = 0,
            Opstat = 0,
            Infidx = 0,
            Projectref = 0,
            Affectcollatrl = 0,
            Collatrollref = 0,
            Grpfirmtrans =0,
            Affectrisk =affectRisk,
            Bncreref = 0,
            Orglogoid = "",
            Frombank = 0,
            Degactive=0,
            Degcurr=0,
            Degcurrrate = 0,
            Approve = 0,
            Degactive2=0,
            Degcurr2=0,
            Degcurrrate2=0,
            Salesmanref = salesManRef,
            Guid = Guid.NewGuid().ToString()
        };
        // Hour, minute and second are read from the CapiblockCreadeddate just set, so the three
        // parts match one instant; 09:30:00 gives 9, 30 and 0.
        rl.CapiblockCreatedhour = short.Parse(rl.CapiblockCreadeddate.Value.Hour.ToString());
        rl.CapiblockCreatedmin = short.Parse(rl.CapiblockCreadeddate.Value.Minute.ToString());
        rl.CapiblockCreatedsec = short.Parse(rl.CapiblockCreadeddate.Value.Second.ToString());
        new BllCsroll().Add(rl);
        return rl;    
    }
}
