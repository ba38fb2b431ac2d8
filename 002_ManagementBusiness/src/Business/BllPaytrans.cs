/*
 * Builds and inserts one payment-transaction row for a card. It fills in the caller's amount,
 * dates, codes and references, and sets every other column to zero or an empty string.
 */
using System;
using ManagementBusiness.Repository;
using ManagementDataAccess.Entities;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business
{
    public class BllPaytrans :Repository<LgPaytrans>
    {
        /// <summary>
        /// Returns the inserted row object. sign, trCode, moduleNr and payNo are stored as given;
        /// aciklama becomes the line explanation and bankaHesapID the bank account reference.
        /// </summary>
        public LgPaytrans OdemeHareketEkle(int musteriID, short moduleNr, short trCode, double islemTutari,
            int fisRef, int fisHareketRef, int bankaHesapID, short odemeTipi, string aciklama, short sign, double trRate, short payNo, DateTime islemTarihi, DateTime vadeTarihi, short? trCurr)
        {
            // Net amount in the transaction currency; a non-positive rate leaves the amount
            // unchanged and avoids dividing by zero. Example: 1000 at rate 25 gives 40, and 1000
            // at rate 0 gives 1000.
            double trNet = trRate <= 0 ? islemTutari : islemTutari / trRate;
            // Date and Discduedate take the due date with its time dropped, by formatting it and
            // reparsing it in the current culture. Procdate keeps islemTarihi as given and
            // Matchdate is the current time. A null trCurr is stored as 0.
            var row = new LgPaytrans()
            {
                Cardref = musteriID,
                Modulenr = moduleNr,
                Crosscurr = 0,
                Crossref = 0,
                Crosstotal = 0.00,
                Remindlev = 0,
                Modified = 0,
                Sign = sign,
                Paidincash = 0,
                Fichelineref = fisHareketRef,
                Ficheref = fisRef,
                Trcode = trCode,
                Total = islemTutari,
                Paid = 0.00,
                Procdate = islemTarihi,
                Reportrate = 0,
                Trrate = trRate,
                Trnet = trNet,
                Trcurr = trCurr is null ? 0 : trCurr,
                Payno = payNo,
                Paymenttype = odemeTipi,
                Cancelled = 0,
                Date = DateTime.Parse(vadeTarihi.ToShortDateString()),
                Earlyintrate = 0,
                Latelyintrate = 0,
                Discflag = 0,
                Siteid = 0,
                Orglogicref = 0,
                Wfstatus = 0,
                Closingrate = 0,
                Discduedate = DateTime.Parse(vadeTarihi.ToShortDateString()),
                Opstat = 0,
                Recstatus = 0,
                Infidx = 0,
                Delaytotal = 0.00,
                Lastsendremlev = 0,
                Pointtrans = 0,
                Poscomsn = 0.00,
                Pointcomsn = 0.00,
                Bankaccref = bankaHesapID,
                Cashaccref = 0,
                Repayplanref = 0,
                Duediffcomsn = 0.00,
                Calctype = 0,
                Nettotal = 0,
                Repyplnapplied = 0,
                Paytrcurr = 0,
                Paytrnet = 0,
                Paytrrate = 0,
                Bntrcreated = 0,
                Bnfchref = 0,
                Bnflnref = 0,
                Instalref = 0,
                Instaltype = 0,
                Maininstalref = 0,
                Stlineref = 0,
                Cldiffinv = 0,
                Devir = 0,
                Devircardref = 0,
                Matchdate = DateTime.Now,
                Remindsent = 0,
                Orglogoid = "",
                Specode = "",
                Creditcardnum = "",
                Retrefno = "",
                Docode = "",
                Batchnum = "",
                Approvenum = "",
                Posterminalnum = "",
                Lineexp = aciklama,
                Globalcode = "",
                Clbnaccountno = "",
                Devirbranch = 0,
                Devirdepartment = 0

            };
            // Inserted through a separate BllPaytrans instance; the returned object is the same
            // one that was added.
            new BllPaytrans().Add(row);
            return row;
        }
    }
}
