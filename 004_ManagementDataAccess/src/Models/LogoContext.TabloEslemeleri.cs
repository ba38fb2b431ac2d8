/*
 * Maps the EF Core model onto firm- and period-specific table names and onto upper-case column
 * names. OnModelCreating first registers types that have no DbSet, then walks each entity type
 * once. For each type it picks a table name, gives the type a key if it lacks one, and renames its
 * columns through LogoAdi, using the firmaNo and donemNo fields.
 */
using System.Text.RegularExpressions;
using ManagementDataAccess.Dto;
using Microsoft.EntityFrameworkCore;

namespace ManagementDataAccess.Models
{
    public partial class LogoContext
    {
        // Logo tabloları ve görünümleri: {0} firma no, {1} dönem no (ayarlar.json)
        private static readonly Dictionary<Type, string> logoTablolari = new()
        {
            [typeof(LgClcard)] = "LG_{0}_CLCARD",
            [typeof(LgItem)] = "LG_{0}_ITEMS",
            [typeof(LgItmunitum)] = "LG_{0}_ITMUNITA",
            [typeof(LgItemSubs)] = "LG_{0}_ITEMSUBS",
            [typeof(LgPrclist)] = "LG_{0}_PRCLIST",
            [typeof(LgUnitsetf)] = "LG_{0}_UNITSETF",
            [typeof(LgUnitsetl)] = "LG_{0}_UNITSETL",
            [typeof(LgUnitsetc)] = "LG_{0}_UNITSETC",
            [typeof(LgUnitbarcode)] = "LG_{0}_UNITBARCODE",
            [typeof(LgSpecode)] = "LG_{0}_SPECODES",
            [typeof(LgProject)] = "LG_{0}_PROJECT",
            [typeof(LgKscard)] = "LG_{0}_KSCARD",
            [typeof(LgBankacc)] = "LG_{0}_BANKACC",
            [typeof(LgShipinfo)] = "LG_{0}_SHIPINFO",
            [typeof(LgPayplan)] = "LG_{0}_PAYPLANS",
            [typeof(LgSerilotn)] = "LG_{0}_SERILOTN",
            [typeof(LgStfiche)] = "LG_{0}_{1}_STFICHE",
            [typeof(LgStline)] = "LG_{0}_{1}_STLINE",
            [typeof(LgOrfiche)] = "LG_{0}_{1}_ORFICHE",
            [typeof(LgOrfline)] = "LG_{0}_{1}_ORFLINE",
            [typeof(LgInvoice)] = "LG_{0}_{1}_INVOICE",
            [typeof(LgClfiche)] = "LG_{0}_{1}_CLFICHE",
            [typeof(LgClfline)] = "LG_{0}_{1}_CLFLINE",
            [typeof(LgKsline)] = "LG_{0}_{1}_KSLINES",
            [typeof(LgBnfiche)] = "LG_{0}_{1}_BNFICHE",
            [typeof(LgBnfline)] = "LG_{0}_{1}_BNFLINE",
            [typeof(LgPaytrans)] = "LG_{0}_{1}_PAYTRANS",
            [typeof(LgCscard)] = "LG_{0}_{1}_CSCARD",
            [typeof(LgCsroll)] = "LG_{0}_{1}_CSROLL",
            [typeof(LgCstran)] = "LG_{0}_{1}_CSTRANS",
            [typeof(LgSltrans)] = "LG_{0}_{1}_SLTRANS",
            [typeof(LgDemandfiche)] = "LG_{0}_{1}_DEMANDFICHE",
            [typeof(LgDemandline)] = "LG_{0}_{1}_DEMANDLINE",
            [typeof(LgApprove)] = "LG_{0}_{1}_APPROVE",
            [typeof(LgClrnums)] = "LG_{0}_{1}_CLRNUMS",
            [typeof(LvStinvtot)] = "LV_{0}_{1}_STINVTOT",
            [typeof(LvClfline)] = "LV_{0}_{1}_CLFLINE",
            [typeof(LvItem)] = "LV_{0}_{1}_ITEMS",
            [typeof(LCapiWhouse)] = "L_CAPIWHOUSE",
            [typeof(LCapiuser)] = "L_CAPIUSER",
            [typeof(LShpagent)] = "L_SHPAGENT",
        };

        // Logo'da sonuna '_' alan sütunlar (DATE_, TIME_, ...)
        private static readonly string[] altCizgiliSutunlar = { "DATE", "TIME", "HOUR", "MINUTE", "LINENO", "DEFINITION" };

        // PascalCase ad -> Logo adı: CapiblockCreadeddate -> CAPIBLOCK_CREADEDDATE
        private static string LogoAdi(string ad)
        {
            // Inserts an underscore wherever a lowercase letter or digit is followed by an
            // uppercase letter, then upper-cases. CapiblockCreadeddate gives CAPIBLOCK_CREADEDDATE
            // and ItemsName gives ITEMS_NAME, but Custtitle2 gives CUSTTITLE2, because nothing
            // splits before a digit.
            var buyuk = Regex.Replace(ad, "(?<=[a-z0-9])(?=[A-Z])", "_").ToUpperInvariant();
            // Only exact matches get the underscore: Date gives DATE_, while Docdate stays
            // DOCDATE.
            return altCizgiliSutunlar.Contains(buyuk) ? buyuk + "_" : buyuk;
        }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // Affects decimal properties only; double properties are not touched.
            configurationBuilder.Properties<decimal>().HavePrecision(18, 2);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // DbSet'i olmayıp Repository<T> / Set<T>() ile kullanılanlar
            modelBuilder.Entity<LgClrnums>();
            // Registering a type adds it to Model.GetEntityTypes, so the loop below also names its
            // table and columns. Without registration, Set<T>() over the type would fail because
            // it is not in the model.
            modelBuilder.Entity<LgItemSubs>();
            modelBuilder.Entity<LvItem>();
            modelBuilder.Entity<ValvonixClcard>();
            modelBuilder.Entity<DvLog>();
            modelBuilder.Entity<DvSettings>();
            // Tablosu olmayan, yalnız FromSqlRaw sonucu olanlar (BllDvItemsProc: DV_PROC_{firma}_{dönem}_ITEMS, BllFonksiyon)
            modelBuilder.Entity<DvItemsProc>().ToTable((string?)null);
            modelBuilder.Entity<GunSonuRaporuDto>().HasNoKey().ToTable((string?)null);
            // Unlike GunSonuRaporuDto, this type is not exempt from renaming, so its raw SQL must
            // return the upper-case names LogoAdi produces.
            modelBuilder.Entity<ClfLineDto>().HasNoKey().ToTable((string?)null);

            // Copied to a list first because the loop body changes the model it enumerates.
            foreach (var tip in modelBuilder.Model.GetEntityTypes().Select(e => e.ClrType).ToList())
            {
                var entity = modelBuilder.Entity(tip);
                var ad = tip.Name;
                // DV_ tablolarının ve gün sonu raporu sorgusunun (AS ile verilen) sütun adları özellik adlarıdır
                bool adlarAyni = ad.StartsWith("Dv") || tip == typeof(GunSonuRaporuDto);

                // Checks run in order: the fixed map first, then the Valvonix prefix, then the Dv
                // prefix. {0} takes firmaNo and {1} takes donemNo, so a template without {1}
                // ignores the period. ValvonixClcard becomes VALVONIX_<firma>_<dönem>_CLCARD and
                // DvSettings becomes DV_SETTINGS. DvItemsProc is excluded, so its ToTable(null)
                // stands, and any type matching none keeps EF Core's default table name.
                if (logoTablolari.TryGetValue(tip, out var tablo))
                    entity.ToTable(string.Format(tablo, firmaNo, donemNo));
                else if (ad.StartsWith("Valvonix"))
                    entity.ToTable($"VALVONIX_{firmaNo}_{donemNo}_{LogoAdi(ad.Substring("Valvonix".Length))}");
                else if (ad.StartsWith("Dv") && tip != typeof(DvItemsProc))
                    entity.ToTable("DV_" + LogoAdi(ad.Substring(2)));

                // Skipped for types that already have a key or are keyless. LvItem and LvStinvtot
                // have no Logicalref and become keyless, so they can be read but not tracked.
                if (entity.Metadata.FindPrimaryKey() == null && !entity.Metadata.IsKeyless)
                {
                    if (tip.GetProperty("Logicalref") != null)
                        entity.HasKey("Logicalref");
                    else
                        entity.HasNoKey();
                }

                foreach (var ozellik in entity.Metadata.GetProperties().ToList())
                {
                    // Fluent HasColumnName overrides any [Column] attribute, so every non-exempt
                    // type gets the LogoAdi result.
                    if (!adlarAyni)
                        entity.Property(ozellik.Name).HasColumnName(LogoAdi(ozellik.Name));
                    // Key strings stay required, since a key cannot be optional.
                    if (ozellik.ClrType == typeof(string) && !ozellik.IsKey())
                        entity.Property(ozellik.Name).IsRequired(false); // Logo sütunları NULL olabilir
                }
            }
        }
    }
}
