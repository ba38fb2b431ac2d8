/*
 * Provides an Entity Framework Core context for SQL Server that exposes many entity sets and takes
 * its connection string and two shared values from the settings returned by new Ortak().ayarlar().
 * The public static strings firmaNo and donemNo are first filled when the type is initialized.
 * They are then overwritten each time an instance runs OnConfiguring, so every instance and any
 * other reader sees whatever the latest configuration produced. Callers create the context with
 * the parameterless constructor, and all options come from OnConfiguring, which EF Core calls when
 * the instance first needs them.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace ManagementDataAccess.Models
{
    public partial class LogoContext : DbContext
    {
        /// <summary>
        /// Static initializers run once, before the type is first used, so these fields hold values
        /// even before any context has been configured. Each field builds its own Ortak and looks
        /// up its key separately. If a lookup throws, the exception surfaces as a
        /// TypeInitializationException and the whole type becomes unusable.
        /// </summary>
        public static string firmaNo = new Ortak().ayarlar()["firmaNo"];
        public static string donemNo = new Ortak().ayarlar()["donemNo"];

        /// <summary>
        /// Because there is no constructor that takes options, every setting comes from
        /// OnConfiguring. EF Core calls it lazily when this instance first needs its options, for
        /// example at the first query or the first SaveChanges.
        /// </summary>
        public LogoContext()
        {
        }

        /// <summary>
        /// EF Core finds each DbSet property by reflection and assigns it when the context is
        /// constructed, so none of these need initializing. By convention the property name, not
        /// the entity type name, is the default table name unless the model maps the entity to a
        /// table explicitly.
        /// </summary>
        public DbSet<LgOrfiche> LgOrfiche { get; set; }
        public DbSet<LgOrfline> LgOrfline { get; set; }
        public DbSet<LgStfiche> LgStfiche { get; set; }
        public DbSet<LgStline> LgStline { get; set; }
        public DbSet<LgUnitsetl> LgUnitsetl { get; set; }
        public DbSet<LgUnitsetf> LgUnitsetf { get; set; }
        public DbSet<LgUnitsetc> LgUnitsetc { get; set; }
        public DbSet<LgUnitbarcode> LgUnitbarcode { get; set; }
        public DbSet<LgPrclist> LgPrclist { get; set; }
        public DbSet<LgItmunitum> LgItmunitum { get; set; }
        public DbSet<LgItem> LgItem { get; set; }
        public DbSet<LgClcard> LgClcard { get; set; }
        public DbSet<DvKullanici> DvKullanici { get; set; }
        public DbSet<LvStinvtot> LvStinvtot { get; set; }
        public DbSet<DvYetkiGrup> DvYetkiGrup { get; set; }
        public DbSet<LgSltrans> LgSltrans { get; set; }
        public DbSet<LgSerilotn> LgSerilotn { get; set; }
        public DbSet<LvClfline> LvClfline { get; set; }
        public DbSet<DvItems> DvItems { get; set; }
        public DbSet<DvItemsProc> DvItemsProc { get; set; }
        public DbSet<DvItemsWarehouse> DvItemsWarehouse { get; set; }
        public DbSet<LCapiWhouse> LCapiWhouse { get; set; }
        public DbSet<ValvonixClfline> ValvonixClfline { get; set; }
        public DbSet<ValvonixClcardDetail> ValvonixClcardDetail { get; set; }
        public DbSet<ValvonixOrfiche> ValvonixOrfiche { get; set; }
        public DbSet<ValvonixOrfline> ValvonixOrfline { get; set; }
        public DbSet<DvRaporlar> DvRaporlar { get; set; }
        public DbSet<ValvonixInvoice> ValvonixInvoice { get; set; }
        public DbSet<ValvonixStfiche> ValvonixStfiche { get; set; }
        public DbSet<ValvonixStline> ValvonixStline { get; set; }
        public DbSet<ValvonixCost> ValvonixCost { get; set; }
        public DbSet<ValvonixCostDetail> ValvonixCostDetail { get; set; }
        public DbSet<ValvonixFiyatgor> ValvonixFiyatgor { get; set; }
        public DbSet<DvMusteriUrunIliskisi> DvMusteriUrunIliskisi { get; set; }
        public DbSet<ValvonixMusteriUrunIliskisi> ValvonixMusteriUrunIliskisi { get; set; }
        public DbSet<ValvonixMusteriUrunIliskisiAktiviteler> ValvonixMusteriUrunIliskisiAktiviteler { get; set; }
        public DbSet<DvMusteriUrunIliskisiAktiviteler> DvMusteriUrunIliskisiAktiviteler { get; set; }
        public DbSet<LgApprove> LgApprove { get; set; }
        public DbSet<ValvonixCariDetayliEkstre> ValvonixCariDetayliEkstre { get; set; }
        public DbSet<DvAjanda> DvAjanda { get; set; }
        public DbSet<ValvonixAjanda> ValvonixAjanda { get; set; }
        public DbSet<DvKisiler> DvKisiler { get; set; }
        public DbSet<LgProject> LgProject { get; set; }
        public DbSet<ValvonixProject> ValvonixProject { get; set; }
        public DbSet<DvAsansor> DvAsansor { get; set; }
        public DbSet<DvAsansorAriza> DvAsansorAriza { get; set; }
        public DbSet<DvAsansorBakim> DvAsansorBakim { get; set; }
        public DbSet<ValvonixAsansorAriza> ValvonixAsansorAriza { get; set; }
        public DbSet<ValvonixAsansorBakim> ValvonixAsansorBakim { get; set; }
        public DbSet<ValvonixAsansorler> ValvonixAsansorler { get; set; }
        public DbSet<ValvonixAsansorEkipTakip> ValvonixAsansorEkipTakip { get; set; }
        public DbSet<ValvonixAsansorDashboard> ValvonixAsansorDashboard { get; set; }
        public DbSet<ValvonixSlsman> ValvonixSlsman { get; set; }
        public DbSet<DvExtra> DvExtra { get; set; }
        public DbSet<DvUzakDestek> DvUzakDestek { get; set; }
        public DbSet<ValvonixUzakDestek> ValvonixUzakDestek { get; set; }
        /// <summary>
        /// Several property names differ from their entity type names, such as the plural
        /// LgSpecodes for LgSpecode. Renaming one of these properties can change the default table
        /// that EF Core queries.
        /// </summary>
        public DbSet<LgSpecode> LgSpecodes { get; set; }
        public DbSet<DvAsansorBakimKontroller> DvAsansorBakimKontroller { get; set; }
        public DbSet<LgClfline> LgClflines { get; set; }
        public DbSet<LgKsline> LgKsline { get; set; }
        public DbSet<LgBnfline> LgBnfline { get; set; }
        public DbSet<LgPaytrans> LgPaytrans { get; set; }
        public DbSet<LgClfiche> LgClfiche { get; set; }
        public DbSet<LgKscard> LgKscards { get; set; }
        public DbSet<LgBankacc> LgBankaccs { get; set; }
        public DbSet<DvTalepDetay> DvTalepDetay { get; set; }
        public DbSet<DvTalepler> DvTalepler { get; set; }
        public DbSet<ValvonixTalep> ValvonixTalep { get; set; }
        public DbSet<DvTasarim> DvTasarims { get; set; }
        public DbSet<DvTupler> DvTuplers { get; set; }
        public DbSet<ValvonixOnaylanmamisSayimlar> ValvonixOnaylanmamisSayimlars { get; set; }
        public DbSet<DvSayimOnay> DvSayimOnays { get; set; }
        public DbSet<DvTeraziDegerleri> DvTeraziDegerleri { get; set; }
        public DbSet<ValvonixKisiler> ValvonixKisiler { get; set; }
        public DbSet<ValvonixSeriLotGiris> ValvonixSeriLotGiris { get; set; }
        public DbSet<LgCsroll> LgCsrolls { get; set; }
        public DbSet<LgCstran> LgCstrans { get; set; }
        public DbSet<LgCscard> LgCscard { get; set; }
        public DbSet<LgShipinfo> LgShipinfo { get; set; }
        public DbSet<LShpagent> LShpagents { get; set; }
        public DbSet<LgInvoice> LgInvoice { get; set; }
        public DbSet<LgPayplan> LgPayplans { get; set; }
        public DbSet<DvNotlarim> DvNotlarim { get; set; }
        public DbSet<ValvonixNotlarim> ValvonixNotlarim { get; set; }
        public DbSet<DvDocument> DvDocument { get; set; }
        public DbSet<DvPtCustomer> DvPtCustomer { get; set; }
        public DbSet<DvOrderfiche> DvOrderfiches { get; set; }
        public DbSet<DvOrderficheline> DvOrderfichelines { get; set; }
        /// <summary>
        /// Only these few sets are virtual, so a derived context or a mocking library can replace
        /// them, while the non-virtual ones cannot be overridden.
        /// </summary>
        public virtual DbSet<ValvonixTeklif> ValvonixTeklifs { get; set; }
        /// <summary>
        /// The property name carries a numeric fragment that the entity type name lacks. Keep it
        /// unchanged, because the property name can serve as the default table name.
        /// </summary>
        public virtual DbSet<ValvonixTeklifDetay> Valvonix00103TeklifDetays { get; set; }
        public DbSet<DvKategori> DvKategori { get; set; }
        public DbSet<DvKategoriLine> DvKategoriLine { get; set; }
        public DbSet<DvKategoriLineVw> DvKategoriLineVw { get; set; }
        public DbSet<DvApproved> DvApproveds { get; set; }
        public DbSet<DvApprovedLimit> DvApprovedLimits { get; set; }
        public virtual DbSet<ValvonixOnayAkisi> ValvonixOnayAkis { get; set; }
        public virtual DbSet<ValvonixOnayAkisiFiche> ValvonixOnayAkisiFiches { get; set; }
        public DbSet<ValvonixApproved> ValvonixApproved { get; set; }
        public DbSet<ValvonixKetsDokuman> ValvonixKetsDokumans { get; set; }
        public DbSet<LgBnfiche> LgBnfiche { get; set; }
        public DbSet<ValvonixSeriLot> ValvonixSeriLot { get; set; }
        public DbSet<ValvonixCscard> ValvonixCscards { get; set; }
        public DbSet<DvPos> DvPos { get; set; }
        public DbSet<ValvonixPos> ValvonixPos { get; set; }
        public DbSet<ValvonixKapanmayanFaturalar> ValvonixKapanmayanFaturalar { get; set; }
        public DbSet<DvCagrilar> DvCagrilars { get; set; }
        public DbSet<ValvonixCagrilar> ValvonixCagrilars { get; set; }
        public DbSet<LgDemandfiche> LgDemandfiches { get; set; }
        public DbSet<LgDemandline> LgDemandlines { get; set; }
        public DbSet<ValvonixDemandline> ValvonixDemandlines { get; set; }
        public DbSet<LCapiuser> LCapiusers { get; set; }
        /// <summary>
        /// Runs once per context instance, when its options are first built. It both configures the
        /// provider and refreshes the two shared statics, so a process that opens no context only
        /// ever sees the initializer values.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Reads the connection string through a fresh Ortak each time a context is configured,
            // so each instance uses whatever ayarlar returns at that moment. UseSqlServer fixes
            // the provider to SQL Server.
            optionsBuilder.UseSqlServer(new Ortak().ayarlar()["connectionString"]);
            // Overwriting the statics here lets one context's configuration change the values seen
            // by every other instance and static reader. The two assignments happen one after the
            // other, so code running on another thread can see the new firmaNo together with the
            // old donemNo.
            firmaNo = new Ortak().ayarlar()["firmaNo"];
            donemNo = new Ortak().ayarlar()["donemNo"];
        }

    }
}
