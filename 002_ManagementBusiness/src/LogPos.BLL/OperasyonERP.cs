/*
 * Writes incoming collections into accounting tables through the Bll* data classes.
 * CekSenetTahsilatOdeme turns a cheque or note entry into a chain of card, roll, transaction,
 * current-account line and payment rows. TahsilatlariLogoyaGonder turns one DPV_TAHSILATLAR into a
 * cash, blocked-card or bank posting chosen by its TRCODE. In each TRCODE branch a kayitHazirla*
 * builder fills one entity, the Bll class adds it, and the row is read back by fiche number so its
 * generated Logicalref can feed the next builder. That read-back needs unique fiche numbers, so a
 * colliding FICHENO is replaced before anything is written, and the builders themselves only
 * construct objects and never touch storage.
 */
using System;
using System.Linq;
using LogPos.DAL.Models;
using ManagementBusiness.Business;
using ManagementDataAccess.Entities;
using Microsoft.EntityFrameworkCore;
using ManagementDataAccess.Models;

namespace LogPos.BLL
{ 
    /// <summary>
    /// Has no fields; every method creates its own Bll* instances on each call, so nothing is
    /// carried from one call to the next and instances can be created freely.
    /// </summary>
    public class OperasyonERP
    {
        public OperasyonERP()
        {
        }

                /// <summary>
                /// Posts a cheque or note for a current account unless a card already has fisNo as
                /// its serial, and answers with an anonymous object holding hata, msg and ID (an
                /// echo of pkID). The same success object comes back when rows were written, when a
                /// matching card already existed, and when cpType is not 1 and nothing is written.
                /// Any exception is caught and returned as hata = true with its message. branch
                /// reaches the card and the roll; department reaches only the roll.
                /// </summary>
                public object CekSenetTahsilatOdeme(double tutar, int cariID, short cekSenetTip, string baslik, string aciklama, int salesManRef, string fisNo, int pkID, int cpType, string trdGrp, CekSenetBilgi cekSenetBilgi, short branch, short department)
        {
            try
            {
                // The serial-number lookup is the duplicate guard: if any card already carries
                // fisNo, every write is skipped and the success result is returned at once.
                var LgCscardList = new BllCscard().GetAll(a => a.Serino == fisNo).ToList();
                if (LgCscardList.Count < 1)
                {
                    // The net amount is always the gross amount here; the same value reaches the
                    // card, the roll and the current-account line as their net figure.
                    double trNet = tutar;
                    Int16 trCode = 0;
                    Int16 tip = 0;
                    // A cekSenetTip of 1 selects line code 61 and payment type 2; any other value,
                    // including 0, selects 62 and 3. Example: cekSenetTip = 2 posts the
                    // current-account line with trCode 62 and the payment row with tip 3.
                    if (cekSenetTip == 1)
                    {
                        trCode = 61;
                        tip = 2;
                    }
                    else
                    {
                        trCode = 62;
                        tip = 3;
                    }

                    // TimeSpan.Days truncates toward zero, so a due date 10 days and 5 hours ahead
                    // gives 10, and a past due date gives zero or a negative count. cekSenetBilgi
                    // is dereferenced here, so a null value throws and ends up in the catch block.
                    int vadeGunSayisi = (cekSenetBilgi.vadeTarihi - DateTime.Now).Days;

                    // Only cpType 1 writes anything. The five writes below must run in this order
                    // because each one takes keys from the objects returned by the calls before
                    // it.
                    if (cpType == 1)
                    {
                        // affectRisk starts at 1 and becomes 0 when ciro is 0 or 1, so it stays 1
                        // only for other ciro values. The same flag then reaches the card, roll,
                        // transaction, current-account line and payment row.
                        short affectRisk = 1;
                        if (cekSenetBilgi != null && cekSenetBilgi.ciro == 0)
                        {
                            affectRisk = 0;
                        }
                        else if (cekSenetBilgi != null && cekSenetBilgi.ciro == 1)
                        {
                            affectRisk = 0;
                        }
                        // Goes only to the transaction row, which therefore always gets line
                        // exchange type 0.
                        short lineExcTyp = 0;

                        // The card is created first because the roll needs its Portfoyno and the
                        // transaction needs its Logicalref. Both values are read from the object
                        // this call returns.
                        var csCard = new BllCscard().CekSenetGirisi(1, "", "", baslik, tutar, cekSenetTip, salesManRef, fisNo, trdGrp, cekSenetBilgi, affectRisk, trNet, 0, 0, branch);

                        // The roll gets the day count plus one, so a due date 10 days and 5 hours
                        // away is stored as 11 days and one due later today as 1.
                        var csRoll = new BllCsroll().CekSenetBordro(cariID, cekSenetTip, (vadeGunSayisi + 1), tutar,
                            salesManRef,
                            csCard.Portfoyno, trdGrp, trNet, 0, 0, aciklama, affectRisk, branch, department);

                        // Links the card and the roll through their Logicalref values; the
                        // Logicalref of this transaction row is what the payment row refers to.
                        var csHareketi = new BllCstrans().CekSenetHareketEkle(csCard.Logicalref, csRoll.Logicalref, cekSenetTip, cariID, affectRisk, lineExcTyp);

                        // The current-account line carries the roll's Logicalref and Rollno
                        // together with fisNo, uses module 6 and DateTime.Now as its date, and
                        // receives the code picked above from cekSenetTip.
                        var clfLine = new BllClfLine().CariHareketEkle(tutar, cariID, trCode, csRoll.Logicalref,
                                    csRoll.Rollno, fisNo, 6, aciklama, 0,
                                    0, 1, 0, salesManRef, DateTime.Now, trNet, affectRisk);

                        // The payment row ties the account to both the roll and the transaction,
                        // takes tip as its type, and uses the current time for both of its dates.
                        new BllPaytrans().OdemeHareketEkle(cariID, 6, cekSenetTip, tutar, csRoll.Logicalref,
                           csHareketi.Logicalref, 0, tip, aciklama, 1, 1, 0,
                                DateTime.Now, DateTime.Now, null);
                    }
                    return new
                    {
                        hata = false,
                        msg = "İşlem başarılı",
                        ID = pkID
                    };

                }
                return new
                {
                    hata = false,
                    msg = "İşlem başarılı",
                    ID = pkID
                };

            }
            catch (Exception ex)
            {
                // Catches failures from the lookup and all five writes. Nothing here undoes rows
                // already added before the failing call; only the message text is returned.
                return new
                {
                    hata = true,
                    msg = "İşlem başarısız: " + ex.Message,
                    ID = pkID
                };
            }
        }


        /// <summary>
        /// Posts one collection according to its TRCODE: 1 and 2 go through a KS line, 70 and 72
        /// through a current-account fiche plus a blocked-card bank line, and 20 and 21 through a
        /// bank fiche. The checks are separate ifs, but a single value matches at most one of them;
        /// any other code writes nothing. Exceptions are not caught, so a failure leaves the rows
        /// added before it in place and propagates to the caller.
        /// </summary>
        public object TahsilatlariLogoyaGonder(DPV_TAHSILATLAR tahsilat)
        {
            //Kasa Nakit Toplama
            if (tahsilat.TRCODE == 1)
            {
                // The KS line is later found by FICHENO, so the number must not already exist in
                // that table. On a collision it is replaced by "F" plus the first 12 hex digits of
                // a new GUID in upper case, giving a 13-character value.
                if (new BllKsLines().GetAll(a=>a.Ficheno == tahsilat.FICHENO).Any())
                {
                    tahsilat.FICHENO = "F" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
                }

                // Written first with code 1, module 10 and rate 1, and with no fiche. Its
                // Sourcefref starts at 0 because the KS line it will point to does not exist yet.
                new BllClfLine().Add(kayitHazirlaCLFLINE(tahsilat, null, 1, 10, 1));

                // Read back by fiche number and code 1 to get the generated Logicalref that the KS
                // line stores as Transref. A null result makes the next builder throw.
                var clfLine = new BllClfLine().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Trcode == 1).FirstOrDefault();

                //Kasa Hesabı
                new BllKsLines().Add(kayitHazirlaKSLINES(tahsilat, clfLine, 11));

                // The KS line, built with code 11 and therefore Sign 0, is read back for its
                // Logicalref, which both the payment row and the back-link below need.
                var ksLine = new BllKsLines().GetAll(a => a.Ficheno == tahsilat.FICHENO).FirstOrDefault();

                //Ödeme Hareketleri
                new BllPaytrans().Add(kayitHazirlaPAYTRANS(tahsilat, ksLine, null, 1, 10));

                //CLFLINE SOURCEFREF UPDATE
                clfLine.Sourcefref = ksLine.Logicalref;
                // Completes the two-way link. The current-account line could only learn the KS
                // line's Logicalref after that line existed, so it is saved a second time with
                // Sourcefref filled in.
                new BllClfLine().Update(clfLine);
            }


            //KKBlokeTahsilatOprEkle
            if (tahsilat.TRCODE == 70)
            {
                // For blocked-card collections, uniqueness is checked in the current-account fiche
                // table, because that fiche is the first row read back by FICHENO.
                if (new BllClFiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).Any())
                {
                    tahsilat.FICHENO = "F" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
                }

                // With code 70 the fiche ends with Debit 0 and Credit equal to NETTOTAL; its
                // Bankaccref is the POS id.
                new BllClFiche().Add(kayitHazirlaCLFICHE(tahsilat, 70));

                // The fiche is read back so that its Logicalref can become the current-account
                // line's Sourcefref inside the builder.
                var clFiche = new BllClFiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).FirstOrDefault();

                // Line code 70, module 5, rate 0. The builder sets Sourcefref from this fiche,
                // Sign 1, and Bankaccref and Bnlntrnet from the POS id and NETTOTAL.
                new BllClfLine().Add(kayitHazirlaCLFLINE(tahsilat, clFiche, 70, 5, 0));

                // Read back by fiche number and code 70; its Logicalref is what the bank line's
                // Clflineref and the payment row's Ficheref both take.
                var clfLine = new BllClfLine().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Trcode == 70).FirstOrDefault();

                //Kredi Kartı Blokeli Giriş
                new BllBnfline().Add(kayitHazirlaBNFLINES(tahsilat, clfLine, 1, tahsilat.TRCODE));

                var bnfline =
                    new BllBnfline().GetAll(a => a.Tranno == tahsilat.FICHENO).FirstOrDefault();

                //Ödeme Hareketleri
                new BllPaytrans().Add(kayitHazirlaPAYTRANS(tahsilat, null, clfLine, 70, 5));

                //CLFLINE SOURCEFREF UPDATE
                clfLine.Sourcefref = clFiche.Logicalref;
                new BllClfLine().Update(clfLine);
            }



            //Firma Kredi Kartı Tahsilatı
            if (tahsilat.TRCODE == 2)
            {

                // Firm credit card collections follow the same KS-line path as cash, with the
                // uniqueness check again made in the KS line table.
                if (new BllKsLines().GetAll(a => a.Ficheno == tahsilat.FICHENO).Any())
                {
                    tahsilat.FICHENO = "F" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
                }

                // This is the same line as on the cash path, but code 2 makes the builder give it
                // Sign 0 instead of 1.
                new BllClfLine().Add(kayitHazirlaCLFLINE(tahsilat, null, 2, 10, 1));

                // Found by code 2 this time; the filter has to match the code the line was just
                // written with.
                var clfLine = new BllClfLine().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Trcode == 2).FirstOrDefault();

                //Kasa Hesabı
                new BllKsLines().Add(kayitHazirlaKSLINES(tahsilat, clfLine, 12));

                // This KS line gets code 12 and therefore Sign 1, the opposite of the code 11 cash
                // line.
                var ksLine = new BllKsLines().GetAll(a => a.Ficheno == tahsilat.FICHENO).FirstOrDefault();

                //Ödeme Hareketleri
                new BllPaytrans().Add(kayitHazirlaPAYTRANS(tahsilat, ksLine, null, 2, 10));

                //CLFLINE SOURCEFREF UPDATE
                clfLine.Sourcefref = ksLine.Logicalref;
                // As on the cash path, the line can point at the KS line only after the KS line
                // has been saved, so a second save is needed.
                new BllClfLine().Update(clfLine);
            }



            // Code 72 repeats the code 70 steps with the signs reversed. The fiche gets Debit =
            // NETTOTAL and Credit 0, the line and payment row get Sign 0, and the bank line gets
            // Sign 1 with the firm-card text.
            if (tahsilat.TRCODE == 72)
            {
                // Same uniqueness check on the current-account fiche table as for code 70.
                if (new BllClFiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).Any())
                {
                    tahsilat.FICHENO = "F" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
                }

                // Code 72 sends the fiche through the second and fourth tests of the builder,
                // leaving Debit = NETTOTAL and Credit = 0.
                new BllClFiche().Add(kayitHazirlaCLFICHE(tahsilat, 72));

                // The fiche is read back so that its Logicalref can reach the line's Sourcefref.
                var clFiche = new BllClFiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).FirstOrDefault();

                // Module 5 and rate 0 as for code 70; the builder still stores the POS id and
                // NETTOTAL on the line.
                new BllClfLine().Add(kayitHazirlaCLFLINE(tahsilat, clFiche, 72, 5, 0));

                // Found by code 72; its Logicalref becomes the bank line's Clflineref and the
                // payment row's Ficheref.
                var clfLine = new BllClfLine().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Trcode == 72).FirstOrDefault();

                //Firama Kredi Kartı Blokeli Giriş
                new BllBnfline().Add(kayitHazirlaBNFLINES(tahsilat, clfLine, 1, tahsilat.TRCODE));

                var bnfline =
                    new BllBnfline().GetAll(a => a.Tranno == tahsilat.FICHENO).FirstOrDefault();

                //Ödeme Hareketleri
                new BllPaytrans().Add(kayitHazirlaPAYTRANS(tahsilat, null, clfLine, 72, 5));

                //CLFLINE SOURCEFREF UPDATE
                clfLine.Sourcefref = clFiche.Logicalref;
                new BllClfLine().Update(clfLine);
            }

            //TrCode=20 => Tahsilat(Banka Fişi)
            if (tahsilat.TRCODE == 20)
            {
                // Bank collections check uniqueness in the bank fiche table, because the bank
                // fiche is the first row read back by FICHENO.
                if (new BllBnfiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).Any())
                {
                    tahsilat.FICHENO = "F" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
                }

                // With code 20 the bank fiche gets Trcode 3, Sign 0 and Debittot = NETTOTAL.
                new BllBnfiche().Add(kayitHazirlaBnfiche(tahsilat, 20));

                // The fiche is read back for its Logicalref and Ficheno, which the bank line
                // copies into Sourcefref and Tranno.
                var bankafis = new BllBnfiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).FirstOrDefault();

                // The bank line is created under the fiche and points at it through Sourcefref;
                // its Clflineref stays 0.
                new BllBnfline().Add(kayitHazirlaBnflineBanka(tahsilat, 20, tahsilat.TRCODE, bankafis));

                // Filtering on Sourcefref as well picks the line belonging to this fiche, even if
                // other bank lines share the fiche number.
                var bnfline = new BllBnfline().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Sourcefref == bankafis.Logicalref).FirstOrDefault();

                // The current-account line points at the bank line through Sourcefref and gets
                // Sign 1 for code 20. No second save is needed, because the bank line already
                // existed when this line was built.
                new BllClfLine().Add(kayitHazirlaClflineBanka(tahsilat, bnfline, 20, 7, 1));

                var clfLine = new BllClfLine().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Trcode == 1).FirstOrDefault();

                //Ödeme Hareketleri
                new BllPaytrans().Add(kayitHazirlaPaytransBanka(tahsilat, bnfline, 20, 7));
            }

            // Code 21 runs the same steps as code 20. The builders turn it into Trcode 4 and Sign
            // 1 with Credittot = NETTOTAL on the fiche and bank line, and into Sign 0 on the
            // current-account line and payment row.
            if (tahsilat.TRCODE == 21)
            {
                // Same bank fiche uniqueness check as for code 20.
                if (new BllBnfiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).Any())
                {
                    tahsilat.FICHENO = "F" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
                }

                // Code 21 fails the builder's test for 20, so the fiche gets Trcode 4, Sign 1 and
                // Credittot = NETTOTAL.
                new BllBnfiche().Add(kayitHazirlaBnfiche(tahsilat, 21));

                // The fiche is read back so that the bank line can take its Logicalref and
                // Ficheno.
                var bankafis = new BllBnfiche().GetAll(a => a.Ficheno == tahsilat.FICHENO).FirstOrDefault();

                // This bank line also gets Trcode 4 and Sign 1, because it uses the same test for
                // 20 as the fiche.
                new BllBnfline().Add(kayitHazirlaBnflineBanka(tahsilat, 21, tahsilat.TRCODE, bankafis));

                // Matched on fiche number and fiche reference, just as for code 20.
                var bnfline = new BllBnfline().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Sourcefref == bankafis.Logicalref).FirstOrDefault();

                // Module 7, and Sign 0 because the code is not 20.
                new BllClfLine().Add(kayitHazirlaClflineBanka(tahsilat, bnfline, 21, 7, 1));

                var clfLine = new BllClfLine().GetAll(a => a.Tranno == tahsilat.FICHENO && a.Trcode == 1).FirstOrDefault();

                //Ödeme Hareketleri
                new BllPaytrans().Add(kayitHazirlaPaytransBanka(tahsilat, bnfline, 21, 7));
            }

            // Returns the same instance that was passed in, so the caller can read the FICHENO
            // actually stored if it was replaced above.
            return tahsilat;
        }




        /// <summary>
        /// Builds an unsaved KS line for the cash paths. clfLine must already be saved and
        /// non-null, because its Logicalref becomes Transref. trCode 11 gives Sign 0, 12 gives Sign
        /// 1, and any other code leaves Sign at its default. Every date and time part comes from
        /// formatting DATE_ to text and parsing it back, so that text must be accepted by
        /// DateTime.Parse under the current culture.
        /// </summary>
        private LgKsline kayitHazirlaKSLINES(DPV_TAHSILATLAR tahsilat, LgClfline clfLine,short? trCode)
        {
            // Amount and Trnet both take NETTOTAL, and Cardref selects the cash account from
            // LOGO_KASA_ID. Department falls back to 0 when DEPARTMENT is null, Specode falls back
            // to an empty string, and Custtitle takes the collection's name.
            var ksLine = new LgKsline
            {
                Ficheno = tahsilat.FICHENO,
                Salesmanref = tahsilat.SALESMANREF,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Amount = tahsilat.NETTOTAL,
                Trnet = tahsilat.NETTOTAL,
                Department = tahsilat.DEPARTMENT ?? 0,
                Guid = Guid.NewGuid().ToString(),
                Cardref = tahsilat.LOGO_KASA_ID,
                Vcardref = 0,
                Transref = clfLine.Logicalref,
                Accref = 0,
                Centerref = 0,
                Csaccref = 0,
                Cscenterref = 0,
                Hour = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString()),
                Minute = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString()),
                Trcode = trCode,
                Branch = 0,
                Destbranch = 0,
                Destdepartment = 0,
                Specode = tahsilat.SPECODE ?? "",
                Cyphcode = "",
                Custtitle = tahsilat.ADI_SOYADI,
                Lineexp = tahsilat.GENEXP1,
                Reportrate = 0,
                Reportnet = 0,
                Trrate = 1,
                Trcurr = 0,
            };
            if (ksLine.Trcode is 11)
            {
                ksLine.Sign = 0;
            }

            if (ksLine.Trcode is 12)
            {
                ksLine.Sign = 1;
            }

            // From here on most assignments set flags and references to 0, texts to empty and
            // optional dates to null. The exceptions are Recstatus 1, the creation date and its
            // time parts, Docdate, Tranno, Time and Custtitle3.
            ksLine.Accounted = 0;
            ksLine.Cancelled = 0;
            ksLine.Accficheref = 0;
            ksLine.Printcnt = 0;
            ksLine.CapiblockCreatedby = 0;
            ksLine.CapiblockCreadeddate = tahsilat.DATE_;
            // Int16.Parse of the formatted hour turns the int into a short; hours 0 to 23 and
            // minutes and seconds 0 to 59 always fit.
            ksLine.CapiblockCreatedhour = Int16.Parse
                                    (DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString());
            ksLine.CapiblockCreatedmin = Int16.Parse
                                    (DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString());
            ksLine.CapiblockCreatedsec = Int16.Parse
                                    (DateTime.Parse(tahsilat.DATE_.ToString()).Second.ToString());
            ksLine.CapiblockModifiedby = 0;
            ksLine.CapiblockModifieddate = null;
            ksLine.CapiblockModifiedhour = 0;
            ksLine.CapiblockModifiedmin = 0;
            ksLine.CapiblockModifiedsec = 0;
            ksLine.Cancelledacc = 0;
            ksLine.Genexctyp = 0;
            ksLine.Lineexctyp = 0;
            ksLine.Tradinggrp = "";
            ksLine.Textinc = 0;
            ksLine.Siteid = 0;
            ksLine.Recstatus = 1;
            ksLine.Orglogicref = 0;
            ksLine.Wfstatus = 0;
            ksLine.Gpoptype = 0;
            ksLine.Gpincometacrat = 0;
            ksLine.Gpfundsharerat = 0;
            ksLine.Gpplate = "";
            ksLine.Gptaxacc = 0;
            ksLine.Gpfundacc = 0;
            ksLine.Gpaddr = "";
            ksLine.Smmvatrate = 0;
            ksLine.Smmvatacref = 0;
            ksLine.Smmvatcentref = 0;
            ksLine.Smmdocode = "";
            ksLine.Infidx = 0;
            ksLine.Trangrpno = "";
            ksLine.Trangrplineno = 0;
            ksLine.Orglogoid = "";
            ksLine.Vatinc = 0;
            ksLine.Vatrat = 0;
            ksLine.Vataccref = 0;
            ksLine.Vattot = 0;
            ksLine.Projectref = 0;
            ksLine.Cstransref = 0;
            ksLine.Status = 0;
            ksLine.Wflowcrdref = 0;
            ksLine.Affectcollatrl = 0;
            ksLine.Grpfirmtrans = 0;
            ksLine.Tranno = tahsilat.FICHENO;
            ksLine.Docode = "";
            ksLine.Affectrisk = 0;
            ksLine.Reflected = 0;
            ksLine.Reflaccficheref = 0;
            ksLine.Cancelledreflacc = 0;
            ksLine.Taxnr = "";
            ksLine.Approve = 0;
            ksLine.Approvedate = null;
            ksLine.Tckno = "";
            ksLine.Isperscomp = 0;
            ksLine.Eximtype = 0;
            ksLine.Eximfileref = 0;
            ksLine.Eximprocnr = 0;
            ksLine.Eidistflnnr = 0;
            ksLine.Eisrvdsttyp = 0;
            ksLine.Eximdisttyp = 0;
            ksLine.Docdate = tahsilat.DATE_;
            ksLine.Offerref = 0;
            ksLine.Emflineref = 0;
            ksLine.Candeduct = 0;
            ksLine.Deductionpart1 = 0;
            ksLine.Deductionpart2 = 0;
            ksLine.Underdeductlimit = 0;
            ksLine.Vatdeductrate = 0;
            ksLine.Vatdeductaccref = 0;
            ksLine.Vatdeductothaccref = 0;
            ksLine.Vatdeductcenref = 0;
            ksLine.Vatdeductothcenref = 0;
            ksLine.Cantcrededuct = 0;
            ksLine.Cltrcurr = 0;
            ksLine.Cltrrate = 0;
            ksLine.Cltrnet = 0;
            ksLine.Brutamount = 0;
            ksLine.Netamount = 0;
            ksLine.Brutamounttr = 0;
            ksLine.Netamounttr = 0;
            ksLine.Brutamountrep = 0;
            ksLine.Netamountrep = 0;
            ksLine.Crcardwzd = 0;
            ksLine.Smmserialcode = "";
            ksLine.Cashaccref = 0;
            ksLine.Cashcenref = 0;
            ksLine.Printdate = null;
            ksLine.Incdeductamnt = 0;
            ksLine.Affectcost = 0;
            ksLine.Custtitle2 = "";
            ksLine.Typecode = "";
            ksLine.Einvoice = 0;
            ksLine.Deductcode = "";
            // Packs the clock time one byte per part: hour × 2^24 + minute × 2^16 + second × 2^8,
            // with the lowest byte left 0. Example: 14:30:15 gives 234881024 + 1966080 + 3840 =
            // 236850944.
            ksLine.Time = DateTime.Parse(tahsilat.DATE_.ToString()).Hour * 65536 * 256 +
                                          DateTime.Parse(tahsilat.DATE_.ToString()).Minute * 65536 +
                                          DateTime.Parse(tahsilat.DATE_.ToString()).Second * 256;
            ksLine.Servreasondef = "";
            ksLine.Electdoc = 0;
            ksLine.Notifycrdref = 0;
            ksLine.Gibaccficheref = 0;
            ksLine.Partialcspayref = 0;
            ksLine.Custtitle3 = tahsilat.CODE;
            ksLine.Gibincmtaxref = 0;


            return ksLine;
        }


        /// <summary>
        /// Builds the blocked-card bank line for codes 70 and 72. trCode becomes the line's Trcode
        /// (callers pass 1), while gelenTrcode picks the sign and text: 70 gives Sign 0 and "Kredi
        /// Kartı Bloke", 72 gives Sign 1 and "Firma Kredi Kartı Bloke". Any other gelenTrcode
        /// leaves both unset. clfLine must already be saved, because its Logicalref becomes
        /// Clflineref.
        /// </summary>
        LgBnfline kayitHazirlaBNFLINES(DPV_TAHSILATLAR tahsilat,LgClfline clfLine,Int16? trCode,Int16? gelenTrcode)
                                                                                                //trCode clflinedeki,
                                                                                                //gelenTrcode bnflinedeki               
        {
            LgBnfline bnFline = new LgBnfline();
                // Bankref and Bnaccref take the bank and POS ids from the collection. Transtype is
                // fixed at 50 and Sourcefref at 0, so the line is tied to the collection only
                // through Clflineref and Tranno.
                bnFline.Bankref = tahsilat.LOGO_BANKA_ID;
                bnFline.Bnaccref = tahsilat.LOGO_POS_ID;
                bnFline.Clientref = tahsilat.CLIENTREF;
                bnFline.Accountref = 0;
                bnFline.Centerref = 0;
                bnFline.Bnaccountref = 0;
                bnFline.Bncenterref = 0;
                bnFline.Virmanref = 0;
                bnFline.Sourcefref = 0;
                bnFline.Transtype = 50;
                // Only the date part is kept; the clock time survives only in the creation hour,
                // minute and second fields below.
                bnFline.Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date;
                bnFline.Department = 0;
                bnFline.Branch = 0;
                if (gelenTrcode == 70)
                {
                    bnFline.Sign = 0;
                }
                if (gelenTrcode == 72)
                {
                    bnFline.Sign = 1;
                }
                bnFline.Trcode = trCode;
                bnFline.Modulenr = 0;
                bnFline.Linenr = 0;
                bnFline.Specode = tahsilat.SPECODE ?? "";
                bnFline.Cyphcode = "";
                bnFline.Tranno = tahsilat.FICHENO;
                bnFline.Docode = "";
                if (gelenTrcode == 70)
                {
                    bnFline.Lineexp = "Kredi Kartı Bloke";
                }
                if (gelenTrcode == 72)
                {
                    bnFline.Lineexp = "Firma Kredi Kartı Bloke";
                }
                bnFline.Accounted = 0;
                bnFline.Trcurr = 0;
                // Amount and Trnet both take NETTOTAL, paired with Trrate 0, whereas the KS line
                // uses rate 1.
                bnFline.Amount =tahsilat.NETTOTAL;
                bnFline.Trrate = 0;
                bnFline.Trnet = tahsilat.NETTOTAL;
                bnFline.Reportrate = 0;
                bnFline.Reportnet = 0;
                bnFline.Extenref = 0;
                bnFline.Accficheref = 0;
                bnFline.Printcnt = 0;
                bnFline.CapiblockCreatedby = 0;
                bnFline.CapiblockCreadeddate = tahsilat.DATE_;
                bnFline.CapiblockCreatedhour = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString());
                bnFline.CapiblockCreatedmin = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString());
                bnFline.CapiblockCreatedsec = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Second.ToString());
                bnFline.CapiblockModifiedby = 0;
                bnFline.CapiblockModifieddate = null;
                bnFline.CapiblockModifiedhour = 0;
                bnFline.CapiblockModifiedmin = 0;
                bnFline.CapiblockModifiedsec = 0;
                bnFline.Cancelled = 0;
                bnFline.Clbnbranchno = "";
                bnFline.Clbnaccountno = "";
                bnFline.Bntrackingno = "";
                bnFline.Trnstate = 0;
                bnFline.Tradinggrp = "";
                bnFline.Lineexctyp = 0;
                bnFline.Discflag = 0;
                bnFline.Discrate = 0;
                bnFline.Vatrate = 0;
                bnFline.Arcloseamount = 0;
                bnFline.Discaccref = 0;
                bnFline.Disccenref = 0;
                bnFline.Vatraccref = 0;
                bnFline.Vatrcenref = 0;
                bnFline.Paymentref = 0;
                bnFline.Bankproctype = 0;
                bnFline.Bankproccode = 0;
                // The due date equals the collection date, including its time of day.
                bnFline.Transduedate = tahsilat.DATE_;
                bnFline.Siteid = 0;
                bnFline.Recstatus = 0;
                bnFline.Orglogicref = 0;
                bnFline.Opstat = 0;
                bnFline.Infidx = 0;
                bnFline.Eximficheno = "";
                bnFline.Bntranvatinc = 0;
                bnFline.Bntranvatrat = 0;
                bnFline.Bntranvataccref = 0;
                bnFline.Bntranvatcenref = 0;
                bnFline.Bntranvattot = 0;
                bnFline.Cheqinfo = "";
                bnFline.Eximinforef = 0;
                bnFline.Eximinfopar = 0;
                bnFline.Excreref = 0;
                bnFline.Crcardwzd = 0;
                bnFline.Comstype = 0;
                bnFline.Provisionref = 0;
                bnFline.Trangrplineno = 0;
                bnFline.Projectref = 0;
                bnFline.Trangrpdate = null;
                bnFline.Trangrpno = "";
                bnFline.Bankrefnr = "";
                bnFline.Customdocnr = "";
                bnFline.Dablnref = 0;
                bnFline.Transref = 0;
                bnFline.Affectcollatrl = 0;
                bnFline.Collatrollref = 0;
                bnFline.Collattrnref = 0;
                bnFline.Collatcardref = 0;
                bnFline.Grpfirmtrans = 0;
                bnFline.Affectrisk = 0;
                bnFline.Bncrsource = 0;
                bnFline.Bncrref = 0;
                bnFline.Bncrlntype = 0;
                bnFline.Orglogoid = "";
                bnFline.Cstransref = 0;
                bnFline.Reflected = 0;
                bnFline.Reflaccficheref = 0;
                bnFline.Iban = "";
                bnFline.Bankbranchs = "";
                bnFline.Bankaccounts = "";
                bnFline.Costowner = 0;
                bnFline.Costaccount = "";
                bnFline.Costaccref = 0;
                bnFline.Costtot = 0;
                bnFline.Bsmvtot = 0;
                bnFline.Bntrcostaccref = 0;
                bnFline.Bntrcostcenref = 0;
                bnFline.Bnbsmvaccref = 0;
                bnFline.Bnbsmvcenref = 0;
                bnFline.Repcosttot = 0;
                bnFline.Repbsmvtot = 0;
                bnFline.Trcosttot = 0;
                bnFline.Trbsmvtot = 0;
                bnFline.Cltrcurr = 0;
                bnFline.Cltrrate = 0;
                bnFline.Cltrnet = 0;
                bnFline.Salesmanref = tahsilat.SALESMANREF;
                bnFline.Bnintaccref = 0;
                bnFline.Bnintcenref = 0;
                bnFline.Bnkkdfaccref = 0;
                bnFline.Bnkkdfcenref = 0;
                bnFline.Bnfincostaccref = 0;
                bnFline.Bnfincostcenref = 0;
                bnFline.Dbs = 0;
                // This is the only link from the bank line to the current-account line; a null
                // clfLine from the caller's read-back throws here.
                bnFline.Clflineref = clfLine.Logicalref;
                bnFline.Kkblockedref = 0;
                bnFline.Clficheref = 0;
                bnFline.Creletterref = 0;
                bnFline.Offerref = 0;
                bnFline.Bntrancosttotinc = 0;
                bnFline.Crcardfcref = 0;
                bnFline.Ccpaytrref = 0;
                bnFline.Emflineref = 0;
                bnFline.Guid = Guid.NewGuid().ToString();
                bnFline.Docdate = null;
                bnFline.Bntrcostaccref2 = 0;
                bnFline.Bncrtrrate = 0;
                bnFline.Printdate = null;
                bnFline.Processaccref = 0;
                bnFline.Processcenref = 0;
                bnFline.Custtitle = "";
                bnFline.Bngpaddr = "";
                bnFline.Bngpplate = "";
                bnFline.Bngptaxaccref = 0;
                bnFline.Bngptaxcenref = 0;
                bnFline.Bngpfundaccref = 0;
                bnFline.Bngpfundcenref = 0;
                bnFline.Bngpoptype = 0;
                bnFline.Bngpincometaxrat = 0;
                bnFline.Bngpfundsharerat = 0;
                bnFline.Typecode = "";
                bnFline.Fundquantity = 0;
                bnFline.Status = 0;
                // Time stays 0 here, while the other builders pack the clock time into their time
                // fields.
                bnFline.Time = 0;
                bnFline.Paytype = 0;
                bnFline.Payinfo = 0;


            return bnFline;
        }

        /// <summary>
        /// Builds the current-account line for codes 1, 2, 70 and 72. moduleNo and trRate are
        /// passed through (10 and 1 on the cash paths, 5 and 0 for blocked cards). The code decides
        /// the sign and whether the line points at a fiche and a POS account. clFiche may be null
        /// only for codes 1 and 2, because codes 70 and 72 read its Logicalref.
        /// </summary>
        private LgClfline kayitHazirlaCLFLINE(DPV_TAHSILATLAR tahsilat, LgClfiche clFiche,  Int16 trCode, Int16 moduleNo,Int16 trRate)
        {
            // Amount and Trnet take NETTOTAL, Month and Year come from DATE_, Docdate from its
            // date part, and Affectrisk is 1. Ftime uses the same byte packing as the KS line's
            // Time, so 14:30:15 gives 236850944.
            LgClfline clfLine = new LgClfline
            {
                Clientref = tahsilat.CLIENTREF,
                Claccref = 0,
                Clcenterref = 0,
                Cashcenterref = 0,
                Cashaccountref = 0,
                Virmanref = 0,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Department = 0,
                Branch = 0,
                Modulenr = moduleNo,
                Trcode = trCode,
                Linenr = 0,
                Specode = tahsilat.SPECODE ?? "",
                Cyphcode = "",
                Tranno = tahsilat.FICHENO,
                Docode = "",
                Lineexp = tahsilat.GENEXP1,
                Accounted = 0,
                Amount = tahsilat.NETTOTAL,
                Trcurr = 0,
                Trrate = trRate,
                Trnet = tahsilat.NETTOTAL,
                Reportrate = 0,
                Reportnet = 0,
                Extenref = 0,
                Paydefref = 0,
                Accficheref = 0,
                Printcnt = 0,
                CapiblockCreatedby = 0,
                CapiblockCreadeddate = tahsilat.DATE_,
                CapiblockCreatedhour = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString()),
                CapiblockCreatedmin = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString()),
                CapiblockCreatedsec = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Second.ToString()),
                CapiblockModifiedby = 0,
                CapiblockModifieddate = null,
                CapiblockModifiedhour = 0,
                CapiblockModifiedmin = 0,
                CapiblockModifiedsec = 0,
                Cancelled = 0,
                Trgflag = 0,
                Tradinggrp = "",
                Lineexctyp = 0,
                Onlyonepayline = 0,
                Discflag = 0,
                Discrate = 0,
                Vatrate = 0,
                Cashamount = 0,
                Discaccref = 0,
                Disccenref = 0,
                Vatraccref = 0,
                Vatrcenref = 0,
                Paymentref = 0,
                Vatamount = 0,
                Siteid = 0,
                Recstatus = 0,
                Orglogicref = 0,
                Infidx = 0,
                Poscommaccref = 0,
                Poscommcenref = 0,
                Pointcommaccref = 0,
                Pointcommcenref = 0,
                Cheqinfo = "",
                Creditcno = "",
                Clprjref = 0,
                Status = 0,
                Eximfileref = 0,
                Eximprocnr = 0,
                Month = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Month.ToString()),
                Year = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Year.ToString()),
                Fundsharerat = 0,
                Affectcollatrl = 0,
                Grpfirmtrans = 0,
                Reflvataccref = 0,
                Reflvatothaccref = 0,
                Affectrisk = 1,
                Batchnr = 0,
                Approvenr = 0,
                Batchnum = "",
                Approvenum = "",
                Euvatstatus = 0,
                Orglogoid = "",
                Eximtype = 0,
                Eidistflnnr = 0,
                Eisrvdsttyp = 0,
                Eximdisttyp = 0,
                Salesmanref = tahsilat.SALESMANREF,
                Bnaccref = 0,
                Bncenterref = 0,
                Devirprocdate = null,
                Docdate = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Instalref = 0,
                Devir = 0,
                Devirmodulenr = 0,
                Ftime = DateTime.Parse(tahsilat.DATE_.ToString()).Hour * 65536 * 256 +
                        DateTime.Parse(tahsilat.DATE_.ToString()).Minute * 65536 +
                        DateTime.Parse(tahsilat.DATE_.ToString()).Second * 256,
                Offerref = 0,
                Retccfcref = 0,
                Emflineref = 0,
                Fromexchdiff = 0,
                Candeduct = 0,
                Deductionpart1 = 0,
                Deductionpart2 = 0,
                Underdeductlimit = 0,
                Vatdeductrate = 0,
                Vatdeductaccref = 0,
                Vatdeductothaccref = 0,
                Vatdeductcenref = 0,
                Vatdeductothcenref = 0,
                Cantcrededuct = 0,
                Guid = Guid.NewGuid().ToString(),
                Paidincash = 0,
                Brutamount = 0,
                Netamount = 0,
                Brutamounttr = 0,
                Netamounttr = 0,
                Brutamountrep = 0,
                Netamountrep = 0,
                Bnlntrcurr = 0,
                Bnlntrrate = 0,
                Bnlntrnet = 0,
                Printdate = null,
                Incdeductamnt = 0,
                Affectcost = 0,
                Forexim = 0,
                Eximfilecodeclf = "",
                Specode2 = "",
                Servreasondef = "",
            };

            // Codes 70 and 72 point Sourcefref at the fiche. Codes 1 and 2 start at 0, and the
            // cash paths later overwrite it with the KS line's Logicalref.
            if (trCode == 70 || trCode == 72)
            {
                clfLine.Sourcefref = clFiche.Logicalref;

            }
            if (trCode == 1 || trCode == 2)
            {
                clfLine.Sourcefref = 0;

            }

            // Sign is 1 for codes 1 and 70 and 0 for codes 2 and 72; any other code leaves it at
            // its default.
            if (clfLine.Trcode is 1 or 70)
            {
                clfLine.Sign = 1;
            }

            if (trCode == 2 || trCode == 72)
            {
                clfLine.Sign = 0;
            }

            // Bankaccref and Bnlntrnet take the POS id and NETTOTAL only for the blocked-card
            // codes; codes 1 and 2 get 0 for both, and other codes leave them unset.
            if (trCode == 70 || trCode == 72)
            {
                clfLine.Bankaccref = tahsilat.LOGO_POS_ID;
            }
            if (trCode == 1 || trCode == 2)
            {
                clfLine.Bankaccref = 0;
            }

            if (trCode == 70 || trCode == 72)
            {
                clfLine.Bnlntrnet = tahsilat.NETTOTAL;
            }
            if (trCode == 1 || trCode == 2)
            {
                clfLine.Bnlntrnet = 0;
            }

            return clfLine;
        }

        /// <summary>
        /// Builds the current-account fiche used only by the blocked-card paths. The four negated
        /// tests below settle Debit and Credit by which assignment runs last. Any code other than
        /// 70 or 72 passes all four tests, so it ends with Debit = NETTOTAL and Credit = 0, the
        /// same as code 72.
        /// </summary>
        private LgClfiche kayitHazirlaCLFICHE(DPV_TAHSILATLAR tahsilat, Int16 trCode)
        {
            // Clcardref ties the fiche to the collection's account, and Docode falls back to an
            // empty string. Genexctyp and Affectrisk are 1, and Hour and Minute stay 0 while Time
            // packs hour, minute and second into bytes.
            LgClfiche clfiche = new LgClfiche
            {
                Ficheno = tahsilat.FICHENO,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Docode = tahsilat.DOCODE ?? "",
                Trcode = trCode,
                Speccode = tahsilat.SPECODE ?? "",
                Cyphcode = "",
                Branch = 0,
                Department = 0,
                Genexp1 = tahsilat.GENEXP1,
                Genexp2 = "",
                Genexp3 = "",
                Genexp4 = "",
                Genexp5 = "",
                Genexp6 = "",

                Repdebit = 0,
                Repcredit = 0,
                CapiblockCreatedby = 0,
                CapiblockCreadeddate = tahsilat.DATE_,
                CapiblockCreatedhour = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString()),
                CapiblockCreatedmin = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString()),
                CapiblockCreatedsec = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Second.ToString()),
                CapiblockModifiedby = 0,
                CapiblockModifieddate = null,
                CapiblockModifiedhour = 0,
                CapiblockModifiedmin = 0,
                CapiblockModifiedsec = 0,
                Accounted = 0,
                Invoref = 0,
                Cashaccref = 0,
                Cashcenref = 0,
                Printcnt = 0,
                Cancelled = 0,
                Cancelledacc = 0,
                Accficheref = 0,
                Genexctyp = 1,
                Lineexctyp = 0,
                Textinc = 0,
                Siteid = 0,
                Recstatus = 0,
                Orglogicref = 0,
                Wfstatus = 0,
                Time = DateTime.Parse(tahsilat.DATE_.ToString()).Hour * 65536 * 256 +
                                        DateTime.Parse(tahsilat.DATE_.ToString()).Minute * 65536 +
                                        DateTime.Parse(tahsilat.DATE_.ToString()).Second * 256,
                Clcardref = tahsilat.CLIENTREF,
                Bnaccref = 0,
                Bncenterref = 0,
                Tradinggrp = "",
                Poscommaccref = 0,
                Poscommcenref = 0,
                Pointcommaccref = 0,
                Pointcommcenref = 0,
                Projectref = 0,
                Status = 0,
                Wflowcrdref = 0,
                Orglogoid = "",
                Affectcollatrl = 0,
                Grpfirmtrans = 0,
                Affectrisk = 1,
                Posterminalnr = 0,
                Posterminalnum = "",
                Approve = 0,
                Approvedate = null,
                Salesmanref = tahsilat.SALESMANREF,
                Cstransref = 0,
                Docdate = null,
                Guid=Guid.NewGuid().ToString(),
                Devir = 0,
                Printdate = null,
                Forexim = 0,
                Typecode = "",
                Einvoice = 0,
                Hour = 0,
                Minute = 0,
                Deductcode = "",
                Electdoc = 0,
                Notifycrdref = 0,
                Gibaccficheref = 0,
                Partialcspayref = 0,
                Eximvat = 0,
                Gibincmtaxref=0,
            };

            // Trace for 70: the first test sets Debit 0, the second is skipped, the third sets
            // Credit to NETTOTAL and the fourth is skipped. For 72 only the second and fourth run,
            // giving Debit = NETTOTAL and Credit 0.
            if (trCode != 72)
            {
                clfiche.Debit = 0;
            }

            if (trCode != 70)
            {
                clfiche.Debit = tahsilat.NETTOTAL;
            }

            if (trCode != 72)
            {
                clfiche.Credit = tahsilat.NETTOTAL;

            }

            if (trCode != 70)
            {
                clfiche.Credit = 0;
            }

            // Bankaccref is 0 for the cash codes and the POS id for the blocked-card codes; any
            // other code leaves it unset.
            if (trCode == 1 || trCode == 2)
            {
                clfiche.Bankaccref = 0;
            }

            if (trCode == 70 || trCode == 72)
            {
                clfiche.Bankaccref = tahsilat.LOGO_POS_ID;
            }

            return clfiche;
        }

        /// <summary>
        /// Builds the payment row for codes 1, 2, 70 and 72. The row refers to the KS line for
        /// codes 1 and 2 and to the current-account line for every other code, so the matching
        /// argument must be non-null. The other argument may be null.
        /// </summary>
        private LgPaytrans kayitHazirlaPAYTRANS(DPV_TAHSILATLAR tahsilat, LgKsline ksLines, LgClfline clfLine, Int16? trCode,Int16 moduleNo)
        {
            // Cardref is the collection's account and Total is NETTOTAL with Paid 0. Payno is 1,
            // Trrate starts at 1, and Discduedate and Procdate follow the collection date.
            LgPaytrans paytrans = new LgPaytrans
            {
                Cardref = tahsilat.CLIENTREF,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Modulenr = moduleNo,
                Fichelineref = 0,
                Trcode = trCode,
                Total = tahsilat.NETTOTAL,
                Paid = 0,
                Earlyintrate = 0,
                Latelyintrate = 0,
                Crossref = 0,
                Paidincash = 0,
                Cancelled = 0,
                Procdate = tahsilat.DATE_,
                Trcurr = 0,
                Trrate = 1,
                Reportrate = 0,
                Modified = 0,
                Remindlev = 0,
                Remindsent = 0,
                Crosscurr = 0,
                Crosstotal = 0,
                Discflag = 0,
                Siteid = 0,
                Orglogicref = 0,
                Wfstatus = 0,
                Closingrate = 0,
                Discduedate = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Opstat = 0,
                Recstatus = 0,
                Infidx = 0,
                Payno = 1,
                Delaytotal = 0,
                Lastsendremlev = 0,
                Pointtrans = 0,
                Bankpaydate = null,
                Poscomsn = 0,
                Pointcomsn = 0,
            };
            //Kredi Kartı Blokeli Tahsilat
            if (trCode is 70 or 72)
            {
                // The final Ficheref comes from the switch further down, which picks between the
                // same two references by code.
                paytrans.Ficheref = clfLine.Logicalref;
            }

            //Nakit Tahsilat
            if (trCode is 1 or 2)
            {
                paytrans.Ficheref = ksLines.Logicalref;
            }


            //Kasa Nakit Tahsilat Yapıldı.
            if (trCode is 1 or 2)
            {
                // Cash codes get no bank account. Blocked-card codes take the POS id, falling back
                // to 0 when it is null.
                paytrans.Bankaccref = 0;
            }
            if (trCode is 70 or 72)
            {
                paytrans.Bankaccref = tahsilat.LOGO_POS_ID ?? 0;
            }

            //Kasa Nakit Tahsilat or Kred kartı Bloke Tahsilat Kontrolü yapıldı.
            paytrans.Paymenttype = trCode switch
            {
                70 or 72 => (short)4,
                _ => (short)1
            };

            // The remaining fields are fixed: amounts, references and rates 0, texts empty and
            // optional dates null.
            paytrans.Cashaccref = 0;
            paytrans.Trnet = 0;
            paytrans.Repayplanref = 0;
            paytrans.Duediffcomsn = 0;
            paytrans.Calctype = 0;
            paytrans.Nettotal = 0;
            paytrans.Repyplnapplied = 0;
            paytrans.Paytrcurr = 0;
            paytrans.Paytrrate = 0;
            paytrans.Paytrnet = 0;
            paytrans.Bntrcreated = 0;
            paytrans.Bnfchref = 0;
            paytrans.Bnflnref = 0;
            paytrans.Instaltype = 0;
            paytrans.Instalref = 0;
            paytrans.Maininstalref = 0;
            paytrans.Orglogoid = "";
            paytrans.Stlineref = 0;
            paytrans.Specode = "";
            paytrans.Creditcardnum = "";
            paytrans.Valbegdate = null;
            paytrans.Retrefno = "";
            paytrans.Docode = "";
            paytrans.Batchnum = "";
            paytrans.Approvenum = "";
            paytrans.Posterminalnum = "";
            paytrans.Cldiffinv = 0;
            paytrans.Lineexp = "";
            paytrans.Devirprocdate = null;
            paytrans.Devir = 0;
            paytrans.Devircardref = 0;
            paytrans.Globalcode = "";
            paytrans.Clbnaccountno = "";
            paytrans.Matchdate = null;
            paytrans.Devirbranch = 0;
            paytrans.Devirdepartment = 0;
            paytrans.Devirficheref = 0;
            paytrans.Devirlineref = 0;
            paytrans.Currdiffrate = 0;
            paytrans.Currdiffclosed = 0;
            paytrans.Currdiffclsref = 0;
            paytrans.Vatflag = 0;


            // The sign matches the current-account line: 1 for codes 1 and 70, 0 for codes 2 and
            // 72. Any other code leaves it at its default.
            switch (trCode)
            {
                case 1 or 70:
                    paytrans.Sign = 1;
                    break;
                case 2 or 72:
                    paytrans.Sign = 0;
                    break;
            }

            // Codes 1 and 2 read ksLines, and every other code reads clfLine, so a null argument
            // on the chosen side throws here.
            paytrans.Ficheref = trCode switch
            {
                1 or 2 => ksLines.Logicalref,
                _ => clfLine.Logicalref
            };
                

            // Trrate keeps the 1 from the initializer except for codes 70 and 72, which get 0 to
            // match their current-account line built with rate 0.
            paytrans.Trrate = trCode switch
            {
                70 or 72 => 0,
                _ => paytrans.Trrate
            };






            return paytrans;
        }




        /// <summary>
        /// Builds the bank fiche for codes 20 and 21. Every choice tests only for 20, so any other
        /// code gets the values of 21. Code 20 gives Trcode 3, Sign 0 and Debittot = NETTOTAL;
        /// anything else gives Trcode 4, Sign 1 and Credittot = NETTOTAL. Modulenr is fixed at 7
        /// and Sourcefref at 0, since the fiche heads the bank chain.
        /// </summary>
        LgBnfiche kayitHazirlaBnfiche(DPV_TAHSILATLAR tahsilat,Int16 trCode)
        {
            // Specode falls back to an empty string, Salesmanref and Genexp1 come from the
            // collection, Genexctyp is 1, and Ftime uses the same byte packing of hour, minute and
            // second as the other builders.
            LgBnfiche bnFiche = new LgBnfiche
            {
                Ficheno = tahsilat.FICHENO,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Specode = tahsilat.SPECODE ?? "",
                Cyphcode = "",
                Branch = 0,
                Deparment = 0,
                Trcode = (short)(trCode == 20 ? 3 : 4),
                Modulenr = 7,
                Cancelled = 0,
                Sourcefref = 0,
                Accounted = 0,
                Sign = trCode == 20 ? (short)0 : (short)1,
                Debittot = trCode == 20 ? tahsilat.NETTOTAL : 0,
                Credittot = trCode == 20 ? 0 : tahsilat.NETTOTAL,
                Genexp1 = tahsilat.GENEXP1,
                Genexp2 = "",
                Genexp3 = "",
                Genexp4 = "",
                Genexp5 = "",
                Genexp6 = "",
                Printcnt = 0,
                CapiblockCreatedby = 0,
                CapiblockCreadeddate = tahsilat.DATE_,
                CapiblockCreatedhour = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString()),
                CapiblockCreatedmin = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString()),
                CapiblockCreatedsec = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Second.ToString()),
                CapiblockModifiedby = 0,
                CapiblockModifieddate = null,
                CapiblockModifiedhour = 0,
                CapiblockModifiedmin = 0,
                CapiblockModifiedsec = 0,
                Cancelledacc = 0,
                Accficheref = 0,
                Genexctyp = 1,
                Lineexctyp = 0,
                Siteid = 0,
                Recstatus = 0,
                Orglogicref = 0,
                Repdebit = 0,
                Repcredit = 0,
                Textinc = 0,
                Wfstatus = 0,
                Crcardwzd = 0,
                Bnaccountref = 0,
                Trangrpno = "",
                Projectref = 0,
                Collatrollref = 0,
                Collattrnref = 0,
                Bncrref = 0,
                Orglogoid = "",
                Reflected = 0,
                Reflaccficheref = 0,
                Cancelledreflacc = 0,
                Approve = 0,
                Approvedate = null,
                Collatcardref = 0,
                Salesmanref = tahsilat.SALESMANREF,
                Guid = Guid.NewGuid().ToString(),
                Crcardwzdper = 0,
                Leasingref = 0,
                Offerref = 0,
                Crcardfcref = 0,
                Fromcreditclose = 0,
                Fromcurdiffproc = 0,
                Printdate = null,
                Ftime = DateTime.Parse(tahsilat.DATE_.ToString()).Hour * 65536 * 256 +
                        DateTime.Parse(tahsilat.DATE_.ToString()).Minute * 65536 +
                        DateTime.Parse(tahsilat.DATE_.ToString()).Second * 256,
                Fromcrstruct = 0,
                Status = 0,
                Gibaccficheref = 0,
                Eximvat = 0,
                Partialcspayref = 0,
            };


            return bnFiche;
        }

        /// <summary>
        /// Builds the bank line under a saved bank fiche. Sourcefref is the fiche's Logicalref and
        /// Tranno its Ficheno, so bankafis must be the read-back row. Sign and Trcode use the same
        /// test for 20 as the fiche (0 and 3 for 20, 1 and 4 otherwise); Transtype is 1,
        /// Bankproctype 2 and Linenr 1.
        /// </summary>
        private LgBnfline kayitHazirlaBnflineBanka(DPV_TAHSILATLAR tahsilat,Int16? trCode, Int16? gelenTrcode,LgBnfiche bankafis)
        {

            // Bank and POS ids come from the collection, and Cyphcode from CYPHCODE with an empty
            // fallback. Amount and Trnet take NETTOTAL at rate 0, and Clflineref stays 0 because
            // the current-account line, created afterwards, points back at this line instead.
            LgBnfline bnFline = new LgBnfline
            {
                Bankref = tahsilat.LOGO_BANKA_ID,
                Bnaccref = tahsilat.LOGO_POS_ID,
                Clientref = tahsilat.CLIENTREF,
                Accountref = 0,
                Centerref = 0,
                Bncenterref = 0,
                Virmanref = 0,
                Sourcefref = bankafis.Logicalref,
                Transtype = 1,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Department = 0,
                Branch = 0,
                Sign = trCode == 20 ? (short)0 : (short)1,
                Trcode = (short)(trCode == 20 ? 3 : 4),
                Modulenr = 7,
                Linenr = 1,
                Specode = tahsilat.SPECODE ?? "",
                Cyphcode = tahsilat.CYPHCODE ?? "",
                Tranno = bankafis.Ficheno,
                Docode = "",
                Lineexp = "",
                Accounted = 0,
                Trcurr = 0,
                Amount =  tahsilat.NETTOTAL,
                Trrate = 0,
                Trnet = tahsilat.NETTOTAL,
                Reportrate = 0,
                Reportnet = 0,
                Extenref = 0,
                Accficheref = 0,
                Printcnt = 0,
                CapiblockCreatedby = 0,
                CapiblockCreadeddate = tahsilat.DATE_,
                CapiblockCreatedhour = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString()),
                CapiblockCreatedmin = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString()),
                CapiblockCreatedsec = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Second.ToString()),
                CapiblockModifiedby = 0,
                CapiblockModifieddate = null,
                CapiblockModifiedhour = 0,
                CapiblockModifiedmin = 0,
                CapiblockModifiedsec = 0,
                Cancelled = 0,
                Clbnbranchno = "",
                Clbnaccountno = "",
                Bntrackingno = "",
                Trnstate = 0,
                Tradinggrp = "",
                Lineexctyp = 0,
                Discflag = 0,
                Discrate = 0,
                Vatrate = 0,
                Arcloseamount = 0,
                Discaccref = 0,
                Disccenref = 0,
                Vatraccref = 0,
                Vatrcenref = 0,
                Paymentref = 0,
                Bankproctype = 2,
                Bankproccode = 0,
                Transduedate = tahsilat.DATE_,
                Siteid = 0,
                Recstatus = 0,
                Orglogicref = 0,
                Opstat = 0,
                Infidx = 0,
                Eximficheno = "",
                Bntranvatinc = 0,
                Bntranvatrat = 0,
                Bntranvataccref = 0,
                Bntranvatcenref = 0,
                Bntranvattot = 0,
                Cheqinfo = "",
                Eximinforef = 0,
                Eximinfopar = 0,
                Excreref = 0,
                Crcardwzd = 0,
                Comstype = 0,
                Provisionref = 0,
                Trangrplineno = 0,
                Projectref = 0,
                Trangrpdate = null,
                Trangrpno = "",
                Bankrefnr = "",
                Customdocnr = "",
                Dablnref = 0,
                Transref = 0,
                Affectcollatrl = 0,
                Collatrollref = 0,
                Collattrnref = 0,
                Collatcardref = 0,
                Grpfirmtrans = 0,
                Affectrisk = 0,
                Bncrsource = 0,
                Bncrref = 0,
                Bncrlntype = 0,
                Orglogoid = "",
                Cstransref = 0,
                Reflected = 0,
                Reflaccficheref = 0,
                Iban = "",
                Bankbranchs = "",
                Bankaccounts = "",
                Costowner = 0,
                Costaccount = "",
                Costaccref = 0,
                Costtot = 0,
                Bsmvtot = 0,
                Bntrcostaccref = 0,
                Bntrcostcenref = 0,
                Bnbsmvaccref = 0,
                Bnbsmvcenref = 0,
                Repcosttot = 0,
                Repbsmvtot = 0,
                Trcosttot = 0,
                Trbsmvtot = 0,
                Cltrcurr = 0,
                Cltrrate = 0,
                Cltrnet = 0,
                Salesmanref = tahsilat.SALESMANREF,
                Bnintaccref = 0,
                Bnintcenref = 0,
                Bnkkdfaccref = 0,
                Bnkkdfcenref = 0,
                Bnfincostaccref = 0,
                Bnfincostcenref = 0,
                Dbs = 0,
                Clflineref = 0,
                Kkblockedref = 0,
                Clficheref = 0,
                Creletterref = 0,
                Offerref = 0,
                Bntrancosttotinc = 0,
                Crcardfcref = 0,
                Ccpaytrref = 0,
                Emflineref = 0,
                Guid = Guid.NewGuid().ToString(),
                Docdate = null,
                Bntrcostaccref2 = 0,
                Bncrtrrate = 0,
                Printdate = null,
                Processaccref = 0,
                Processcenref = 0,
                Custtitle = "",
                Bngpaddr = "",
                Bngpplate = "",
                Bngptaxaccref = 0,
                Bngptaxcenref = 0,
                Bngpfundaccref = 0,
                Bngpfundcenref = 0,
                Bngpoptype = 0,
                Bngpincometaxrat = 0,
                Bngpfundsharerat = 0,
                Typecode = "",
                Fundquantity = 0,
                Status = 0,
                Time = 0,
                Paytype = 0,
                Payinfo = 0
            };   

            return bnFline;

        }


        /// <summary>
        /// Builds the current-account line for bank collections. Sourcefref is the saved bank
        /// line's Logicalref, so bnfline must be non-null. Sign is 1 for code 20 and 0 otherwise,
        /// the reverse of the bank fiche and bank line.
        /// </summary>
        private LgClfline kayitHazirlaClflineBanka(DPV_TAHSILATLAR tahsilat,LgBnfline bnfline, Int16 trCode, Int16 moduleNo,Int16 trRate)
        {
            // Sign comes from Int16.Parse of "1" or "0", giving the short 1 or 0. Trrate is fixed
            // at 0, Affectrisk is 1, Month and Year come from DATE_, and Ftime packs the clock
            // time as the other builders do.
            LgClfline clfLine = new LgClfline()
            {
                Clientref = tahsilat.CLIENTREF,
                Claccref = 0,
                Clcenterref = 0,
                Cashcenterref = 0,
                Cashaccountref = 0,
                Virmanref = 0,
                Sourcefref = bnfline.Logicalref,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Department = 0,
                Branch = 0,
                Modulenr = moduleNo,
                Trcode = trCode,
                Linenr = 0,
                Specode = tahsilat.SPECODE ?? "",
                Cyphcode = "",
                Tranno = tahsilat.FICHENO,
                Docode = "",
                Lineexp = "",
                Accounted = 0,
                Sign = Int16.Parse(trCode == 20 ? 1.ToString() : 0.ToString()),
                Amount = tahsilat.NETTOTAL,
                Trcurr = 0,
                Trrate = 0,
                Trnet = tahsilat.NETTOTAL,
                Reportrate = 0,
                Reportnet = 0,
                Extenref = 0,
                Paydefref = 0,
                Accficheref = 0,
                Printcnt = 0,
                CapiblockCreatedby = 0,
                CapiblockCreadeddate = tahsilat.DATE_,
                CapiblockCreatedhour = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Hour.ToString()),
                CapiblockCreatedmin = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Minute.ToString()),
                CapiblockCreatedsec = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Second.ToString()),
                CapiblockModifiedby = 0,
                CapiblockModifieddate = null,
                CapiblockModifiedhour = 0,
                CapiblockModifiedmin = 0,
                CapiblockModifiedsec = 0,
                Cancelled = 0,
                Trgflag = 0,
                Tradinggrp = "",
                Lineexctyp = 0,
                Onlyonepayline = 0,
                Discflag = 0,
                Discrate = 0,
                Vatrate = 0,
                Cashamount = 0,
                Discaccref = 0,
                Disccenref = 0,
                Vatraccref = 0,
                Vatrcenref = 0,
                Paymentref = 0,
                Vatamount = 0,
                Siteid = 0,
                Recstatus = 0,
                Orglogicref = 0,
                Infidx = 0,
                Poscommaccref = 0,
                Poscommcenref = 0,
                Pointcommaccref = 0,
                Pointcommcenref = 0,
                Cheqinfo = "",
                Creditcno = "",
                Clprjref = 0,
                Status = 0,
                Eximfileref = 0,
                Eximprocnr = 0,
                Month = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Month.ToString()),
                Year = Int16.Parse(DateTime.Parse(tahsilat.DATE_.ToString()).Year.ToString()),
                Fundsharerat = 0,
                Affectcollatrl = 0,
                Grpfirmtrans = 0,
                Reflvataccref = 0,
                Reflvatothaccref = 0,
                Affectrisk = 1,
                Batchnr = 0,
                Approvenr = 0,
                Batchnum = "",
                Approvenum = "",
                Euvatstatus = 0,
                Orglogoid = "",
                Eximtype = 0,
                Eidistflnnr = 0,
                Eisrvdsttyp = 0,
                Eximdisttyp = 0,
                Salesmanref = tahsilat.SALESMANREF,
                Bnaccref = 0,
                Bncenterref = 0,
                Devirprocdate = null,
                Docdate = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Instalref = 0,
                Devir = 0,
                Devirmodulenr = 0,
                Ftime = DateTime.Parse(tahsilat.DATE_.ToString()).Hour * 65536 * 256 +
                        DateTime.Parse(tahsilat.DATE_.ToString()).Minute * 65536 +
                        DateTime.Parse(tahsilat.DATE_.ToString()).Second * 256,
                Offerref = 0,
                Retccfcref = 0,
                Emflineref = 0,
                Fromexchdiff = 0,
                Candeduct = 0,
                Deductionpart1 = 0,
                Deductionpart2 = 0,
                Underdeductlimit = 0,
                Vatdeductrate = 0,
                Vatdeductaccref = 0,
                Vatdeductothaccref = 0,
                Vatdeductcenref = 0,
                Vatdeductothcenref = 0,
                Cantcrededuct = 0,
                Guid = Guid.NewGuid().ToString(),
                Paidincash = 0,
                Brutamount = 0,
                Netamount = 0,
                Brutamounttr = 0,
                Netamounttr = 0,
                Brutamountrep = 0,
                Netamountrep = 0,
                Bnlntrcurr = 0,
                Bnlntrrate = 0,
                Bnlntrnet = 0,
                Printdate = null,
                Incdeductamnt = 0,
                Affectcost = 0,
                Forexim = 0,
                Eximfilecodeclf = "",
                Specode2 = "",
                Servreasondef = "",
            };

            // Bankaccref takes the POS id for codes 20 and 21 and stays unset for any other code.
            if (trCode == 20 || trCode == 21)
            {
                clfLine.Bankaccref = tahsilat.LOGO_POS_ID;
            }

            return clfLine;
        }

        /// <summary>
        /// Builds the payment row for bank collections. Here Ficheref points at the bank line
        /// rather than the current-account line, and Trcode is the bank code (3 for 20, 4
        /// otherwise) rather than the collection's code. Payno and Trrate are 0, and Sign follows
        /// the current-account line: 1 for 20, 0 otherwise.
        /// </summary>
        LgPaytrans kayitHazirlaPaytransBanka(DPV_TAHSILATLAR tahsilat,LgBnfline bankaHareket, Int16? trCode,Int16 moduleNo)
        {
            // Every field is set in the initializer. Bankaccref and Paymenttype stay 0, whereas
            // the blocked-card payment rows get the POS id and type 4.
            LgPaytrans paytrans = new LgPaytrans
            {
                Cardref = tahsilat.CLIENTREF,
                Date = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Modulenr = moduleNo,
                Sign = Int16.Parse(trCode == 20 ? 1.ToString() : 0.ToString()),
                Ficheref = bankaHareket.Logicalref,
                Fichelineref = 0,
                Trcode = (short)(trCode == 20 ? 3 : 4),
                Total = tahsilat.NETTOTAL,
                Paid = 0,
                Earlyintrate = 0,
                Latelyintrate = 0,
                Crossref = 0,
                Paidincash = 0,
                Cancelled = 0,
                Procdate = tahsilat.DATE_,
                Trcurr = 0,
                Trrate = 0,
                Reportrate = 0,
                Modified = 0,
                Remindlev = 0,
                Remindsent = 0,
                Crosscurr = 0,
                Crosstotal = 0,
                Discflag = 0,
                Siteid = 0,
                Orglogicref = 0,
                Wfstatus = 0,
                Closingrate = 0,
                Discduedate = DateTime.Parse(tahsilat.DATE_.ToString()).Date,
                Opstat = 0,
                Recstatus = 0,
                Infidx = 0,
                Payno = 0,
                Delaytotal = 0,
                Lastsendremlev = 0,
                Pointtrans = 0,
                Bankpaydate = null,
                Poscomsn = 0,
                Pointcomsn = 0,
                Bankaccref = 0,
                Paymenttype = 0,
                Cashaccref = 0,
                Trnet = 0,
                Repayplanref = 0,
                Duediffcomsn = 0,
                Calctype = 0,
                Nettotal = 0,
                Repyplnapplied = 0,
                Paytrcurr = 0,
                Paytrrate = 0,
                Paytrnet = 0,
                Bntrcreated = 0,
                Bnfchref = 0,
                Bnflnref = 0,
                Instaltype = 0,
                Instalref = 0,
                Maininstalref = 0,
                Orglogoid = "",
                Stlineref = 0,
                Specode = "",
                Creditcardnum = "",
                Valbegdate = null,
                Retrefno = "",
                Docode = "",
                Batchnum = "",
                Approvenum = "",
                Posterminalnum = "",
                Cldiffinv = 0,
                Lineexp = "",
                Devirprocdate = null,
                Devir = 0,
                Devircardref = 0,
                Globalcode = "",
                Clbnaccountno = "",
                Matchdate = null,
                Devirbranch = 0,
                Devirdepartment = 0,
                Devirficheref = 0,
                Devirlineref = 0,
                Currdiffrate = 0,
                Currdiffclosed = 0,
                Currdiffclsref = 0,
                Vatflag = 0
            };

            return paytrans;
        }



    }
}
