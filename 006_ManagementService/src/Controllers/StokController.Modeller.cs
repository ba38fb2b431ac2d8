/*
 * Declares request models with no behaviour of their own: two Stok filter shapes that differ only
 * by the depoId field, and an upload body pairing an Id with a Base64 string.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ManagementService.Controllers
{
    public class StokFiltre
    {
        public string aranan { get; set; } = "";
        public bool? tumunuGetir { get; set; }

        public bool? sadeceAnabirim { get; set; }

        /// <summary>
        /// These string filters start as empty strings rather than null, so a caller that omits one
        /// still binds to a non-null value.
        /// </summary>
        public string yetkiKodu { get; set; } = "";
        public string ozelKodu1 { get; set; } = "";
        public string ozelKodu2 { get; set; } = "";
        public string ozelKodu3 { get; set; } = "";
        public string ozelKodu4 { get; set; } = "";
        public string ozelKodu5 { get; set; } = "";
        public string grupKodu { get; set; } = "";
        /// <summary>
        /// Although nullable, firmaTuru and aktiflik default to -1, so an omitted value arrives as
        /// -1 and null appears only when sent explicitly.
        /// </summary>
        public short? firmaTuru { get; set; } = -1;
        public short? aktiflik { get; set; } = -1;
    }
    public class StokFiltreWarehouse
    {
        public string aranan { get; set; } = "";
        public bool? tumunuGetir { get; set; }

        public bool? sadeceAnabirim { get; set; }

        /// <summary>
        /// depoId falls back to 1 when the caller does not supply it.
        /// </summary>
        public int depoId { get; set; } = 1;

        public string yetkiKodu { get; set; } = "";
        public string ozelKodu1 { get; set; } = "";
        public string ozelKodu2 { get; set; } = "";
        public string ozelKodu3 { get; set; } = "";
        public string ozelKodu4 { get; set; } = "";
        public string ozelKodu5 { get; set; } = "";
        public string grupKodu { get; set; } = "";
        public short? firmaTuru { get; set; } = -1;
        public short? aktiflik { get; set; } = -1;
    }

    public class ResimYukleRequest
    {
        public int Id { get; set; }
        /// <summary>
        /// Unlike the filter strings, this has no initializer, so it stays null when the body omits
        /// it.
        /// </summary>
        public string Base64Resim { get; set; }
    }
}
