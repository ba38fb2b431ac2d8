using ManagementDataAccess.Models;

namespace ManagementBusiness.Business
{
    public class BllClfLine: Repository.Repository<LgClfline>
    {
        public LgClfline CariHareketEkle(double islemTutari, int cariID, short trCode, int kaynakRef, string tranNo, string docode, short moduleNr, string aciklama, double bankTrRate, double bankTrNet, short sign, int bankAccRef, int salesManRef, DateTime islemTarihi, double? trNet, short? affectRisk,string batchnum = "", string creditno ="", string approvenum = "", short department = 0, string guid = "")
        {
            LgClfline newCariHareket = new LgClfline();
                newCariHareket.Branch = new Nullable<short>(0 );
                newCariHareket.Amount = new Nullable<double>(islemTutari ); 
                newCariHareket.Clientref = new Nullable<int>(cariID ); 
                newCariHareket.Date = new Nullable<DateTime>(islemTarihi ); 
                newCariHareket.Trcode = new Nullable<short>(trCode ); 
                newCariHareket.Sourcefref = new Nullable<int>(kaynakRef ); 
                newCariHareket.Ftime = new Nullable<int>(Ortak.ZamanGetir(islemTarihi));
                newCariHareket.Modulenr = new Nullable<short>(moduleNr ); 
                newCariHareket.Sign = new Nullable<short>(sign ); 
                newCariHareket.Tranno =tranNo; 
                newCariHareket.Reportrate = new Nullable<double>(0 ); 
                newCariHareket.Trrate = new Nullable<double>(0 ); 
                newCariHareket.Reportnet = new Nullable<double>(islemTutari ); 
                newCariHareket.Trnet = new Nullable<double>(islemTutari ); 
                newCariHareket.Claccref = new Nullable<int>(0 ); 
                newCariHareket.Clcenterref = new Nullable<int>(0 ); 
                newCariHareket.Cashcenterref = new Nullable<int>(0 ); 
                newCariHareket.Cashaccountref = new Nullable<int>(0 ); 
                newCariHareket.Virmanref = new Nullable<int>(0 ); 
                newCariHareket.Department = new Nullable<short>(department ); 
                newCariHareket.Linenr = new Nullable<short>(0 ); 
                newCariHareket.Accounted = new Nullable<short>(0 ); 
                newCariHareket.Trcurr = new Nullable<short>(0 ); 
                newCariHareket.Extenref = new Nullable<int>(0 ); 
                newCariHareket.Paydefref = new Nullable<int>(0 ); 
                newCariHareket.Accficheref = new Nullable<int>(0 ); 
                newCariHareket.Printcnt = new Nullable<short>(0 ); 
                newCariHareket.CapiblockCreatedby = new Nullable<short>(1 ); 
                newCariHareket.CapiblockCreadeddate = new Nullable<DateTime>(DateTime.Now ); 
                newCariHareket.CapiblockCreatedhour = new Nullable<short>(short.Parse(DateTime.Now.Hour.ToString()) ); 
                newCariHareket.CapiblockCreatedmin = new Nullable<short>(short.Parse(DateTime.Now.Minute.ToString()) ); 
                newCariHareket.CapiblockCreatedsec = new Nullable<short>(short.Parse(DateTime.Now.Second.ToString()) ); 
                newCariHareket.CapiblockModifiedby = new Nullable<short>(0 ); 
                newCariHareket.CapiblockModifiedhour = new Nullable<short>(0 ); 
                newCariHareket.CapiblockModifiedmin = new Nullable<short>(0 ); 
                newCariHareket.CapiblockModifiedsec = new Nullable<short>(0 ); 
                newCariHareket.Cancelled = new Nullable<short>(0 ); 
                newCariHareket.Trgflag = new Nullable<short>(0 ); 
                newCariHareket.Lineexctyp = new Nullable<short>(0 ); 
                newCariHareket.Onlyonepayline = new Nullable<short>(0 ); 
                newCariHareket.Discflag = new Nullable<short>(0 ); 
                newCariHareket.Discrate = new Nullable<double>(0 ); 
                newCariHareket.Vatrate = new Nullable<double>(0 ); 
                newCariHareket.Cashamount = new Nullable<double>(0 ); 
                newCariHareket.Discaccref = new Nullable<int>(0 ); 
                newCariHareket.Disccenref = new Nullable<int>(0 ); 
                newCariHareket.Vatraccref = new Nullable<int>(0 ); 
                newCariHareket.Vatrcenref = new Nullable<int>(0 ); 
                newCariHareket.Paymentref = new Nullable<int>(0 ); 
                newCariHareket.Vatamount = new Nullable<double>(0 ); 
                newCariHareket.Siteid = new Nullable<short>(0 ); 
                newCariHareket.Recstatus = new Nullable<short>(1 ); 
                newCariHareket.Orglogicref = new Nullable<int>(0 ); 
                newCariHareket.Infidx = new Nullable<double>(0 ); 
                newCariHareket.Poscommaccref = new Nullable<int>(0 ); 
                newCariHareket.Poscommcenref = new Nullable<int>(0 ); 
                newCariHareket.Pointcommaccref = new Nullable<int>(0 ); 
                newCariHareket.Pointcommcenref = new Nullable<int>(0 ); 
                newCariHareket.Clprjref = new Nullable<int>(0 ); 
                newCariHareket.Status = new Nullable<short>(0 ); 
                newCariHareket.Eximfileref = new Nullable<int>(0 ); 
                newCariHareket.Eximprocnr = new Nullable<short>(0 ); 
                newCariHareket.Month = new Nullable<short>(short.Parse(islemTarihi.Month.ToString()) ); 
                newCariHareket.Year = new Nullable<short>(short.Parse(islemTarihi.Year.ToString()) ); 
                newCariHareket.Fundsharerat = new Nullable<double>(0 ); 
                newCariHareket.Affectcollatrl = new Nullable<short>(0 ); 
                newCariHareket.Grpfirmtrans = new Nullable<short>(0 ); 
                newCariHareket.Reflvataccref = new Nullable<int>(0 ); 
                newCariHareket.Reflvatothaccref = new Nullable<int>(0 ); 
                newCariHareket.Affectrisk = affectRisk;
                newCariHareket.Batchnr = new Nullable<int>(0 ); 
                newCariHareket.Approvenr = new Nullable<int>(0 ); 
                newCariHareket.Euvatstatus = new Nullable<int>(0 ); 
                newCariHareket.Eximtype = new Nullable<short>(0 ); 
                newCariHareket.Eidistflnnr = new Nullable<short>(0 ); 
                newCariHareket.Eisrvdsttyp = new Nullable<short>(0 ); 
                newCariHareket.Eidistflnnr = new Nullable<short>(0 ); 
                newCariHareket.Salesmanref = new Nullable<int>(salesManRef ); 
                newCariHareket.Bankaccref = new Nullable<int>(bankAccRef); 
                newCariHareket.Bnaccref = new Nullable<int>(0 ); 
                newCariHareket.Instalref = new Nullable<int>(0 ); 
                newCariHareket.Devir = new Nullable<short>(0 ); 
                newCariHareket.Devirmodulenr = new Nullable<int>(0 ); 
                newCariHareket.Offerref = new Nullable<int>(0 ); 
                newCariHareket.Retccfcref = new Nullable<int>(0 ); 
                newCariHareket.Emflineref = new Nullable<int>(0 ); 
                newCariHareket.Fromexchdiff = new Nullable<short>(0 ); 
                newCariHareket.Candeduct = new Nullable<short>(0 ); 
                newCariHareket.Deductionpart1 = new Nullable<short>(0 ); 
                newCariHareket.Deductionpart2 = new Nullable<short>(0 ); 
                newCariHareket.Underdeductlimit = new Nullable<short>(0 ); 
                newCariHareket.Vatdeductcenref = new Nullable<int>(0 ); 
                newCariHareket.Vatdeductothaccref = new Nullable<int>(0 ); 
                newCariHareket.Vatdeductothcenref = new Nullable<int>(0 ); 
                newCariHareket.Cantcrededuct = new Nullable<short>(0 ); 
                newCariHareket.Specode = ""; 
                newCariHareket.Cyphcode = ""; 
                newCariHareket.Docode = docode; 
                newCariHareket.Lineexp = aciklama.Length > 50 ? aciklama.Substring(0, 50) : aciklama; 
                newCariHareket.Tradinggrp = ""; 
                newCariHareket.Cheqinfo = ""; 
                newCariHareket.Creditcno = creditno.Length > 24 ? creditno.Substring(0, 24) : creditno; 
                newCariHareket.Batchnum = batchnum.Length > 16 ? batchnum.Substring(0,16) : batchnum; 
                newCariHareket.Approvenum = approvenum.Length > 16 ? approvenum.Substring(0, 16) : approvenum; 
                newCariHareket.Orglogoid = ""; 
                newCariHareket.Eximdisttyp = new Nullable<short>(0 ); 
                newCariHareket.Bncenterref = new Nullable<int>(0 ); 
                newCariHareket.Vatdeductrate = new Nullable<double>(0 ); 
                newCariHareket.Vatdeductaccref = new Nullable<int>(0 ); 
            newCariHareket.Guid = Guid.NewGuid().ToString();
                newCariHareket.Paidincash = new Nullable<short>(0 ); 
                newCariHareket.Brutamount = new Nullable<double>(0 ); 
                newCariHareket.Netamount = new Nullable<double>(0 ); 
                newCariHareket.Brutamounttr = new Nullable<double>(0 ); 
                newCariHareket.Netamounttr = new Nullable<double>(0 ); 
                newCariHareket.Brutamountrep = new Nullable<double>(0 ); 
                newCariHareket.Netamountrep = new Nullable<double>(0 ); 
                newCariHareket.Bnlntrcurr = new Nullable<short>(0 ); 
                newCariHareket.Bnlntrrate = new Nullable<double>(bankTrRate);
                newCariHareket.Bnlntrnet = new Nullable<double>(bankTrNet); 
                newCariHareket.Docdate = new Nullable<DateTime>(DateTime.Parse(DateTime.Now.ToShortDateString() ));

            if (!string.IsNullOrEmpty(guid))
            {
                newCariHareket.Guid = guid.ToUpper();
            }

            new BllClfLine().Add(newCariHareket);
            return newCariHareket;

        }
    }
}
