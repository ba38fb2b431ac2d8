/*
 * Reads and adjusts per-account risk rows of type LgClrnums through the generic repository this
 * class extends. riskBilgileriGetir filters rows by Clcardref. riskBilgileriGuncelle changes a row
 * the caller supplies by a transaction amount, picking which running totals to touch from type and
 * mtype. It then saves the row with Update and returns that same object.
 */
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ManagementBusiness.Business
{
    public class BllClrnums : Repository<LgClrnums>
    {
        /// <summary>
        /// Returns every row whose Clcardref equals cariID as a list, using a new repository
        /// instance to run the query.
        /// </summary>
        public List<LgClrnums> riskBilgileriGetir(int cariID)
        {
            try
            {
                return new BllClrnums().GetAll(p => p.Clcardref == cariID).ToList();
            }
            catch (Exception)
            {

                // Rethrows with the original stack trace, so any query failure reaches the caller
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// Changes riskBilgi in place. A borcAlacak of 1 adds islemTutar and any other value
        /// subtracts it, except in the check and note branches, which always add. If mtype is not
        /// handled for the given type, no total changes, but Update still runs.
        /// </summary>
        public LgClrnums riskBilgileriGuncelle(LgClrnums riskBilgi, double islemTutar, short borcAlacak, short type, short mtype)
        {
            // With type 1, only mtype 1, 2, 3 and 11 are handled. The outer else-if chain runs
            // only when type is not 1, so type 1 with mtype 4 changes nothing.
            if (type == 1)  //Siparişler
            {
                if (mtype == 1) //Mal Fazlası Teslimat
                {
                    if (borcAlacak == 1)
                    {
                        riskBilgi.Ordrisktotal += islemTutar;
                        riskBilgi.Repordrisktotal += islemTutar;
                    }
                    else
                    {
                        riskBilgi.Ordrisktotal -= islemTutar;
                        riskBilgi.Repordrisktotal -= islemTutar;
                    }
                }
                else if (mtype == 2) //Mal Fazlası Toptan Satış İade
                {
                    // Touches the same three totals, Risktotal included, as the mtype 1 and 4
                    // branches used when type is not 1.
                    if (borcAlacak == 1)
                    {
                        riskBilgi.Accrisktotal += islemTutar;
                        riskBilgi.Repaccrisktotal += islemTutar;
                        riskBilgi.Risktotal += islemTutar;
                    }
                    else
                    {
                        riskBilgi.Accrisktotal -= islemTutar;
                        riskBilgi.Repaccrisktotal -= islemTutar;
                        riskBilgi.Risktotal -= islemTutar;
                    }
                }
                else if (mtype == 3) //Mal Fazlası Konsinye Çıkış İade
                {
                    if (borcAlacak == 1)
                    {
                        riskBilgi.Desprisktotal += islemTutar;
                        riskBilgi.Repdesprisktotal += islemTutar;
                    }
                    else
                    {
                        riskBilgi.Desprisktotal -= islemTutar;
                        riskBilgi.Repdesprisktotal -= islemTutar;
                    }
                }
                else if (mtype == 11) //Mal Fazlası Teklifi
                {
                    if (borcAlacak == 1)
                    {
                        riskBilgi.Ordrisktotalsugg += islemTutar;
                        riskBilgi.Repordrisktotalsugg += islemTutar;
                    }
                    else
                    {
                        riskBilgi.Ordrisktotalsugg -= islemTutar;
                        riskBilgi.Repordrisktotalsugg -= islemTutar;
                    }
                }
            }
            else if (mtype == 1) //Mal Alımı
            {
                if (borcAlacak == 1)
                {
                    riskBilgi.Accrisktotal += islemTutar;
                    riskBilgi.Repaccrisktotal += islemTutar;
                    riskBilgi.Risktotal += islemTutar;
                }
                else
                {
                    riskBilgi.Accrisktotal -= islemTutar;
                    riskBilgi.Repaccrisktotal -= islemTutar;
                    riskBilgi.Risktotal -= islemTutar;
                }
            }
            else if (mtype == 4) //Sarf Malzemesi Alımı
            {
                if (borcAlacak == 1)
                {
                    riskBilgi.Accrisktotal += islemTutar;
                    riskBilgi.Repaccrisktotal += islemTutar;
                    riskBilgi.Risktotal += islemTutar;
                }
                else
                {
                    riskBilgi.Accrisktotal -= islemTutar;
                    riskBilgi.Repaccrisktotal -= islemTutar;
                    riskBilgi.Risktotal -= islemTutar;
                }
            }
            else if (mtype == 2) //Müşteri Çeki
            {
                // The raw amount goes to the two debit fields, while the four risk totals get the
                // amount scaled by Cstcekriskfactor. For example, 1000 with a factor of 0.5 adds
                // 1000 to Cek1Debit and Cekcurr1Debit and 500 to each risk total; borcAlacak is
                // ignored.
                riskBilgi.Cek1Debit += islemTutar;
                riskBilgi.Cekcurr1Debit += islemTutar;

                riskBilgi.Cstcsrisktotal += islemTutar * riskBilgi.Cstcekriskfactor;
                riskBilgi.Cstcsownrisktotal += islemTutar * riskBilgi.Cstcekriskfactor;
                riskBilgi.Repcstcsrisktotal += islemTutar * riskBilgi.Cstcekriskfactor;
                riskBilgi.Repcstcsownrisktot += islemTutar * riskBilgi.Cstcekriskfactor;
            }
            else if (mtype == 3) //Müşteri Senedi
            {
                // Follows the check pattern, with the debit going to the note fields and the
                // scaling done by Cstsenetriskfactor.
                riskBilgi.Senet1Debit += islemTutar;
                riskBilgi.Senetcurr1Debit += islemTutar;

                riskBilgi.Cstcsrisktotal += islemTutar * riskBilgi.Cstsenetriskfactor;
                riskBilgi.Cstcsownrisktotal += islemTutar * riskBilgi.Cstsenetriskfactor;
                riskBilgi.Repcstcsrisktotal += islemTutar * riskBilgi.Cstsenetriskfactor;
                riskBilgi.Repcstcsownrisktot += islemTutar * riskBilgi.Cstsenetriskfactor;
            }
            else if (mtype == 22) //Ciro Müşteri Çeki
            {
                riskBilgi.Cek1Debit += islemTutar;
                riskBilgi.Cekcurr1Debit += islemTutar;

                // Endorsed items feed the ciro totals instead of the own-risk totals.
                // Cstcsrisktotal and Repcstcsrisktotal grow in both the own and the endorsed
                // branches, so each holds the sum of both kinds.
                riskBilgi.Cstcscirorisktotal += islemTutar * riskBilgi.Cstcirocekriskfac;
                riskBilgi.Cstcsrisktotal += islemTutar * riskBilgi.Cstcirocekriskfac;
                riskBilgi.Repcstcscirorisktot += islemTutar * riskBilgi.Cstcirocekriskfac;
                riskBilgi.Repcstcsrisktotal += islemTutar * riskBilgi.Cstcirocekriskfac;
            }
            else if (mtype == 33) //Ciro Müşteri Senedi
            {
                riskBilgi.Senet1Debit += islemTutar;
                riskBilgi.Senetcurr1Debit += islemTutar;

                riskBilgi.Cstcscirorisktotal += islemTutar * riskBilgi.Cstcirosenetriskfac;
                riskBilgi.Cstcsrisktotal += islemTutar * riskBilgi.Cstcirosenetriskfac;
                riskBilgi.Repcstcscirorisktot += islemTutar * riskBilgi.Cstcirosenetriskfac;
                riskBilgi.Repcstcsrisktotal += islemTutar * riskBilgi.Cstcirosenetriskfac;
            }

            // Saves through a new repository instance. The returned object is the mutated argument
            // itself, so the caller's reference already shows the new totals.
            new BllClrnums().Update(riskBilgi);

            return riskBilgi;
        }
    }
}
