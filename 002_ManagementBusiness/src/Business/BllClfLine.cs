/*
 * Builds one fully populated LgClfline record from a transaction's amounts, references, date and
 * text fields, passes it to the repository's Add and returns it. Nearly every column gets a fixed
 * default, mostly zero or empty text. The caller's amount, client, codes, salesman, bank account,
 * bank rate and net, risk flag and date are copied in. Text values are cut to their column
 * lengths, and creation stamps come from the system clock. The caller's guid, if given, replaces
 * the generated one.
 */
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business
{
    /// <summary>
    /// Repository logic for LgClfline rows; the shown method relies on the Add inherited from
    /// Repository.Repository&lt;LgClfline&gt;.
    /// </summary>
    public class BllClfLine: Repository.Repository<LgClfline>
    {
        /// <summary>
        /// aciklama, creditno, batchnum and approvenum must not be null, because each one's Length
        /// is read before any check; the optional ones default to empty strings, which pass through
        /// unchanged.
        /// </summary>
        public LgClfline CariHareketEkle(double islemTutari, int cariID, short trCode, int kaynakRef, string tranNo, string docode, short moduleNr, string aciklama, double bankTrRate, double bankTrNet, short sign, int bankAccRef, int salesManRef, DateTime islemTarihi, double? trNet, short? affectRisk,string batchnum = "", string creditno ="", string approvenum = "", short department = 0, string guid = "")
        {
            LgClfline newCariHareket = new LgClfline();
                newCariHareket.Branch = 0;
                newCariHareket.Amount = islemTutari;
                newCariHareket.Clientref = cariID;
                newCariHareket.Date = islemTarihi;
                newCariHareket.Trcode = trCode;
                newCariHareket.Sourcefref = kaynakRef;
                // Ftime is computed by Ortak.ZamanGetir from the transaction date, not from the
                // current clock.
                newCariHareket.Ftime = Ortak.ZamanGetir(islemTarihi);
                newCariHareket.Modulenr = moduleNr;
                newCariHareket.Sign = sign;
                newCariHareket.Tranno =tranNo; 
                newCariHareket.Reportrate = 0;
                newCariHareket.Trrate = 0;
                // Both net fields take the raw islemTutari while Reportrate and Trrate stay 0; the
                // trNet argument is not used here.
                newCariHareket.Reportnet = islemTutari;
                newCariHareket.Trnet = islemTutari;
                newCariHareket.Claccref = 0;
                newCariHareket.Clcenterref = 0;
                newCariHareket.Cashcenterref = 0;
                newCariHareket.Cashaccountref = 0;
                newCariHareket.Virmanref = 0;
                newCariHareket.Department = department;
                newCariHareket.Linenr = 0;
                newCariHareket.Accounted = 0;
                newCariHareket.Trcurr = 0;
                newCariHareket.Extenref = 0;
                newCariHareket.Paydefref = 0;
                newCariHareket.Accficheref = 0;
                newCariHareket.Printcnt = 0;
                // Created-by is the fixed value 1 and the creation date is the full current date
                // and time; modified fields stay zero.
                newCariHareket.CapiblockCreatedby = 1;
                newCariHareket.CapiblockCreadeddate = DateTime.Now;
                // Each clock part reads DateTime.Now again, so hour, minute and second can come
                // from slightly later instants than the creation date above.
                newCariHareket.CapiblockCreatedhour = short.Parse(DateTime.Now.Hour.ToString());
                newCariHareket.CapiblockCreatedmin = short.Parse(DateTime.Now.Minute.ToString());
                newCariHareket.CapiblockCreatedsec = short.Parse(DateTime.Now.Second.ToString());
                newCariHareket.CapiblockModifiedby = 0;
                newCariHareket.CapiblockModifiedhour = 0;
                newCariHareket.CapiblockModifiedmin = 0;
                newCariHareket.CapiblockModifiedsec = 0;
                newCariHareket.Cancelled = 0;
                newCariHareket.Trgflag = 0;
                newCariHareket.Lineexctyp = 0;
                newCariHareket.Onlyonepayline = 0;
                newCariHareket.Discflag = 0;
                newCariHareket.Discrate = 0;
                newCariHareket.Vatrate = 0;
                newCariHareket.Cashamount = 0;
                newCariHareket.Discaccref = 0;
                newCariHareket.Disccenref = 0;
                newCariHareket.Vatraccref = 0;
                newCariHareket.Vatrcenref = 0;
                newCariHareket.Paymentref = 0;
                newCariHareket.Vatamount = 0;
                newCariHareket.Siteid = 0;
                newCariHareket.Recstatus = 1;
                newCariHareket.Orglogicref = 0;
                newCariHareket.Infidx = 0;
                newCariHareket.Poscommaccref = 0;
                newCariHareket.Poscommcenref = 0;
                newCariHareket.Pointcommaccref = 0;
                newCariHareket.Pointcommcenref = 0;
                newCariHareket.Clprjref = 0;
                newCariHareket.Status = 0;
                newCariHareket.Eximfileref = 0;
                newCariHareket.Eximprocnr = 0;
                // Month and Year come from islemTarihi, not today; a transaction date in month 7
                // gives Month 7 whatever the current month is.
                newCariHareket.Month = short.Parse(islemTarihi.Month.ToString());
                newCariHareket.Year = short.Parse(islemTarihi.Year.ToString());
                newCariHareket.Fundsharerat = 0;
                newCariHareket.Affectcollatrl = 0;
                newCariHareket.Grpfirmtrans = 0;
                newCariHareket.Reflvataccref = 0;
                newCariHareket.Reflvatothaccref = 0;
                // affectRisk is nullable and copied as given, so a null stays null on the row.
                newCariHareket.Affectrisk = affectRisk;
                newCariHareket.Batchnr = 0;
                newCariHareket.Approvenr = 0;
                newCariHareket.Euvatstatus = 0;
                newCariHareket.Eximtype = 0;
                newCariHareket.Eidistflnnr = 0;
                newCariHareket.Eisrvdsttyp = 0;
                newCariHareket.Eidistflnnr = 0;
                newCariHareket.Salesmanref = salesManRef;
                newCariHareket.Bankaccref = bankAccRef;
                newCariHareket.Bnaccref = 0;
                newCariHareket.Instalref = 0;
                newCariHareket.Devir = 0;
                newCariHareket.Devirmodulenr = 0;
                newCariHareket.Offerref = 0;
                newCariHareket.Retccfcref = 0;
                newCariHareket.Emflineref = 0;
                newCariHareket.Fromexchdiff = 0;
                newCariHareket.Candeduct = 0;
                newCariHareket.Deductionpart1 = 0;
                newCariHareket.Deductionpart2 = 0;
                newCariHareket.Underdeductlimit = 0;
                newCariHareket.Vatdeductcenref = 0;
                newCariHareket.Vatdeductothaccref = 0;
                newCariHareket.Vatdeductothcenref = 0;
                newCariHareket.Cantcrededuct = 0;
                newCariHareket.Specode = ""; 
                newCariHareket.Cyphcode = ""; 
                newCariHareket.Docode = docode; 
                // The description is cut to its first 50 characters; a 60-character aciklama keeps
                // characters 0 to 49, and a shorter one is stored whole.
                newCariHareket.Lineexp = aciklama.Length > 50 ? aciklama.Substring(0, 50) : aciklama; 
                newCariHareket.Tradinggrp = ""; 
                newCariHareket.Cheqinfo = ""; 
                // Card number is capped at 24 characters, batch and approval numbers at 16, using
                // the same Substring rule as the description.
                newCariHareket.Creditcno = creditno.Length > 24 ? creditno.Substring(0, 24) : creditno; 
                newCariHareket.Batchnum = batchnum.Length > 16 ? batchnum.Substring(0,16) : batchnum; 
                newCariHareket.Approvenum = approvenum.Length > 16 ? approvenum.Substring(0, 16) : approvenum; 
                newCariHareket.Orglogoid = ""; 
                newCariHareket.Eximdisttyp = 0;
                newCariHareket.Bncenterref = 0;
                newCariHareket.Vatdeductrate = 0;
                newCariHareket.Vatdeductaccref = 0;
            // A fresh Guid string is always generated first, so the row has one even when the
            // caller passes none.
            newCariHareket.Guid = Guid.NewGuid().ToString();
                newCariHareket.Paidincash = 0;
                newCariHareket.Brutamount = 0;
                newCariHareket.Netamount = 0;
                newCariHareket.Brutamounttr = 0;
                newCariHareket.Netamounttr = 0;
                newCariHareket.Brutamountrep = 0;
                newCariHareket.Netamountrep = 0;
                newCariHareket.Bnlntrcurr = 0;
                // The bank line rate and net come straight from the caller, separate from the
                // zeroed report and transaction rates.
                newCariHareket.Bnlntrrate = bankTrRate;
                newCariHareket.Bnlntrnet = bankTrNet;
                // Docdate is today's date with the time part dropped, obtained by formatting and
                // reparsing the short date string in the current culture.
                newCariHareket.Docdate = DateTime.Parse(DateTime.Now.ToShortDateString());

            // A null or empty guid keeps the generated value; any other value is stored
            // upper-cased in its place.
            if (!string.IsNullOrEmpty(guid))
            {
                newCariHareket.Guid = guid.ToUpper();
            }

            // Add is called on a new BllClfLine instance rather than on this one.
            new BllClfLine().Add(newCariHareket);
            // The same object passed to Add is returned to the caller.
            return newCariHareket;

        }
    }
}
