/*
 * Adds one LgCstran row that stores csRef in Csref and csBordroRef in Rollref. The transaction
 * code, account reference, risk flag and Lineexctyp come from the caller, and every other column
 * gets a fixed value. The row is saved through a new BllCstrans instance and returned.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class BllCstrans:Repository<LgCstran>
{
    public LgCstran CekSenetHareketEkle(int csRef,int csBordroRef, short trCode, int cariID,short  affectRisk,Int16? lineExcTyp)
    {
        var new_trans = new LgCstran();
        // Parsing today's short date string back drops the time part, so Date holds today at
        // midnight.
        new_trans.Date = DateTime.Parse(DateTime.Now.ToShortDateString());
        new_trans.Csref =  csRef;
        new_trans.Rollref = csBordroRef;
        new_trans.Trcode = trCode;
        new_trans.Accounted = 0;
        new_trans.Devir = 0;
        new_trans.Status = 1;
        new_trans.Cardmd = 5;
        new_trans.Cardref = cariID;
        // Statno and Lineno are always 1 here, and lineExcTyp is stored exactly as passed,
        // including null.
        new_trans.Statno = 1;
        new_trans.Lineno = 1;
        new_trans.Accref = 0;
        new_trans.Costref = 0;
        new_trans.Crsaccref = 0;
        new_trans.Crscostref = 0;
        new_trans.Fromcash = 0;
        new_trans.Cancelled = 0;
        new_trans.Lineexctyp = lineExcTyp;
        new_trans.Opstat = 0;
        new_trans.Siteid = 0;
        new_trans.Recstatus = 1;
        new_trans.Orglogicref = 0;
        new_trans.Provlnaccref =0;
        new_trans.Provlncostref= 0;
        new_trans.Affectcollatrl = 0;
        new_trans.Affectrisk = affectRisk;
        new_trans.Orglogoid = "";
        new_trans.Usegirorate = 0;
        new_trans.Frombank = 0;
        new_trans.Useraisedval = 0;
        new_trans.Claccref = 0;
        new_trans.Clcostref = 0;
        new_trans.Guid = Guid.NewGuid().ToString();
        new BllCstrans().Add(new_trans);
        return new_trans;    
    }
}
