/*
 * Looks up document numbers for the ERP fiche tables. FisNoOlustur uses the movement type,
 * transaction code and invoice-acceptance flag to choose which transaction codes share a numbering
 * series. It then passes that list, the prefix and the movement type to NumaraGetir. NumaraGetir
 * queries only the order-fiche table and returns the highest existing number that starts with the
 * prefix within those codes. For other movement types, or an empty prefix, it returns an empty
 * string. TabloAdiGetir maps a movement type to a table-name suffix. The class keeps no state and
 * opens a new LogoContext for each query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ManagementDataAccess.Models;
using ManagementDataAccess.Entities;
using ManagementBusiness.Repository;
using Microsoft.EntityFrameworkCore;
namespace ManagementBusiness.Business
{
    public class BllNumaraSablonu
    {
        /// <summary>
        /// Returns "~" when mType or trCode matches no branch, and "" when a branch matches but
        /// NumaraGetir finds nothing. Otherwise it returns the highest matching order number.
        /// Example: mType siparis with any trCode other than alisSiparis falls into the else branch
        /// and searches the satisSiparis series, so every unknown order code is treated as a sales
        /// order.
        /// </summary>
        public string FisNoOlustur(short mType,short trCode, short accepteInv, string onEk)
        {
            // Sentinel kept when no case below assigns a number, which lets callers tell it apart
            // from the empty string NumaraGetir returns.
            string mNo = "~";

            switch (mType)
            {
                case (short)EnumHareketTipleri.siparis:
                    if (trCode == (short)EnumIslemTuru.alisSiparis)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.alisSiparis },onEk,mType);
                    }
                    else
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.satisSiparis },  onEk, mType);

                    }
                    break;
                // For invoices, the sales, return and dispatch waybill codes share one series when
                // accepteInv is 0 or 1. The break then leaves the whole switch, so the per-code
                // chain below is skipped.
                case (short)EnumHareketTipleri.fatura:
                    if (accepteInv == 1)
                    {
                        if (trCode == (short)EnumIslemTuru.satisIrsaliyesi || trCode == (short)EnumIslemTuru.iadeIrsaliyesi ||
                            trCode == (short)EnumIslemTuru.sevkIrsaliyesi)
                        {
                            mNo = NumaraGetir(new List<short> {(short)EnumIslemTuru.satisIrsaliyesi, (short)EnumIslemTuru.iadeIrsaliyesi, (short)EnumIslemTuru.sevkIrsaliyesi }, onEk, mType);
                            break;
                        }
                    }
                    if (accepteInv == 0)
                    {
                        if (trCode == (short)EnumIslemTuru.satisIrsaliyesi || trCode == (short)EnumIslemTuru.iadeIrsaliyesi ||
                             trCode == (short)EnumIslemTuru.sevkIrsaliyesi)
                        {
                            mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.satisIrsaliyesi, (short)EnumIslemTuru.iadeIrsaliyesi, (short)EnumIslemTuru.sevkIrsaliyesi }, onEk,mType);
                            break;
                        }

                    }
                    // Reached when accepteInv is neither 0 nor 1, or when trCode is outside the
                    // three waybill codes. Each code here searches only its own series, and a
                    // trCode with no branch leaves mNo as "~".
                    if (trCode == (short)EnumIslemTuru.iadeIrsaliyesi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.iadeIrsaliyesi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumIslemTuru.sevkIrsaliyesi)
                    {

                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.sevkIrsaliyesi }, onEk, mType);

                    }
                    else if (trCode == (short)EnumIslemTuru.alisSiparis)

                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.alisSiparis }, onEk, mType);


                    }
                    else if (trCode == (short)EnumIslemTuru.satisIrsaliyesi)

                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.satisIrsaliyesi }, onEk, mType);

                    }
                    else if (trCode == (short)EnumIslemTuru.alisIrsaliyesi)

                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.alisIrsaliyesi }, onEk, mType);

                    }
                    else if (trCode == (short)EnumIslemTuru.alisIadeIrsaliyesi)

                    {
                        
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.alisIadeIrsaliyesi }, onEk,mType);

                    }
                    break;
                case (short)EnumHareketTipleri.irsaliye:
                    // Waybill codes each search only their own series here, unlike the shared
                    // invoice series above.
                    if (trCode == (short)EnumIslemTuru.iadeIrsaliyesi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.iadeIrsaliyesi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumIslemTuru.sevkIrsaliyesi)
                    {
                        // Both accepteInv outcomes search the same single dispatch series.
                        if (accepteInv == 1)
                        {
                            mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.sevkIrsaliyesi }, onEk, mType);
                        }
                        else
                        {
                            mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.sevkIrsaliyesi }, onEk, mType);
                        }
                    }
                    else if (trCode == (short)EnumIslemTuru.alisSiparis)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.alisSiparis }, onEk, mType);
                    }
                    else if (trCode == (short)EnumIslemTuru.satisIrsaliyesi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.satisIrsaliyesi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumIslemTuru.alisIrsaliyesi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.alisIrsaliyesi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumIslemTuru.alisIadeIrsaliyesi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.alisIadeIrsaliyesi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumIslemTuru.tanimsiz)
                    {
                        // An undefined transaction code is numbered in the dispatch waybill
                        // series.
                        mNo = NumaraGetir(new List<short> { (short)EnumIslemTuru.sevkIrsaliyesi }, onEk, mType);
                    }
                    break;
                // Current-account movements use EnumCariIslemTuru codes, and each searched series
                // holds only the trCode itself. An unlisted code leaves "~".
                case (short)EnumHareketTipleri.cariBorcAlacak:
                    if (trCode == (short)EnumCariIslemTuru.nakitTahsilat)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumCariIslemTuru.nakitTahsilat }, onEk, mType);
                    }
                    else if (trCode == (short)EnumCariIslemTuru.krediKartiFisi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumCariIslemTuru.krediKartiFisi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumCariIslemTuru.nakitOdeme)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumCariIslemTuru.nakitOdeme }, onEk, mType);
                    }
                    else if (trCode == (short)EnumCariIslemTuru.cekGirisi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumCariIslemTuru.cekGirisi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumCariIslemTuru.senetGirisi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumCariIslemTuru.senetGirisi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumCariIslemTuru.cekCikisi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumCariIslemTuru.cekCikisi }, onEk, mType);
                    }
                    else if (trCode == (short)EnumCariIslemTuru.senetCikisi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumCariIslemTuru.senetCikisi }, onEk, mType);
                    }
                    break;
                // Offers use EnumTeklifTipleri codes, each with its own series; an unlisted code
                // leaves "~".
                case (short)EnumHareketTipleri.teklif:
                    if (trCode == (short)EnumTeklifTipleri.satisTeklifi)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumTeklifTipleri.satisTeklifi }, onEk, mType);
                    }
                    else if(trCode == (short)EnumTeklifTipleri.alisTeklifi) {
                        mNo = NumaraGetir(new List<short> { (short)EnumTeklifTipleri.alisTeklifi }, onEk, mType);

                    }else if(trCode == (short)EnumTeklifTipleri.ofis) {
                        mNo = NumaraGetir(new List<short> { (short)EnumTeklifTipleri.ofis }, onEk, mType);
                    } else if (trCode == (short)EnumTeklifTipleri.uretimEmri)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumTeklifTipleri.uretimEmri }, onEk, mType);
                    }else if (trCode== (short)EnumTeklifTipleri.plan)
                    {
                        mNo = NumaraGetir(new List<short> { (short)EnumTeklifTipleri.plan }, onEk, mType);
                    }
                    break;
                
            }

            return mNo;
        }
        /// <summary>
        /// Returns the highest existing number in the given series, or an empty string. Example:
        /// with prefix "SA", a trCodeArray holding code x, and order fiches "SA0007" and "SA0012"
        /// with Trcode x plus "SB0099", the result is "SA0012". "SB0099" fails the prefix test.
        /// </summary>
        private string NumaraGetir(List<short> trCodeArray, string prefix,int mType)
        {
            // A null or empty prefix returns before any database access, so every series yields ""
            // without a prefix.
            if (string.IsNullOrEmpty(prefix))
            {
                return "";
            }

            string alan = ((mType == (int)EnumHareketTipleri.cariBorcAlacak) ? "TRANNO" : "FICHENO");

            string firmaDonemNo = $" LG_{LogoContext.firmaNo}_{LogoContext.donemNo}_{TabloAdiGetir(mType)}";
            
            FormattableString sq= $"SELECT {alan} FROM {firmaDonemNo} WHERE {alan} LIKE '{prefix}%' AND TRCODE IN ({string.Join(",", trCodeArray)}) ORDER BY {alan} DESC";
            string mNo = "";
            // Only order movements query the database; any other mType leaves mNo empty.
            if (mType == (int)EnumHareketTipleri.siparis){
                using var model = new LogoContext();
                // A null Ficheno counts as empty and a null Trcode as 0 in the filters. Ordering
                // is by Ficheno as text, descending, so the first row holds the largest string.
                // With no match, FirstOrDefault gives null, the blank LgOrfiche takes its place,
                // and its null Ficheno becomes "".
                mNo = (model.LgOrfiche.Where(a=>(a.Ficheno??"").StartsWith(prefix) && trCodeArray.Contains(a.Trcode ?? 0)).OrderByDescending(a => a.Ficheno).FirstOrDefault() ?? new LgOrfiche()).Ficheno ?? "";
            }

            
            return mNo;
        }
        /// <summary>
        /// Maps a movement type to its table-name suffix. Offers and waybills both map to STFICHE,
        /// and an unknown type yields an empty string.
        /// </summary>
        private string TabloAdiGetir(int mType)
        {
            string tablo = "";
            switch (mType) {
                case (int)EnumHareketTipleri.siparis:
                    tablo= "ORFICHE";
                    break;
                case (int)EnumHareketTipleri.fatura:
                    tablo = "INVOICE";
                    break;
                case (int)EnumHareketTipleri.irsaliye:
                    tablo = "STFICHE";
                    break;
                case (int)EnumHareketTipleri.cariBorcAlacak:
                    tablo = "CLFLINE";
                    break;
                case (int)EnumHareketTipleri.teklif:
                    tablo = "STFICHE";
                    break;
            }

            return tablo;
        }
    }
    
}
