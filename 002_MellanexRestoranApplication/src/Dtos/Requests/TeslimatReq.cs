using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class TeslimatAtamaReq : MellanexDto
    {
        public Guid KuryeId { get; set; }
    }

    /// <summary>
    /// Closes a delivery; the payment comes either as the single fields or as a split list.
    /// </summary>
    public class TeslimatTeslimReq : MellanexDto
    {
        /// <summary>Odemeler verilmediğinde tek satır olarak işlenir (geriye uyumluluk).</summary>
        public Guid? OdemeTipiId { get; set; }
        /// <summary>
        /// Null when no amount is reported.
        /// </summary>
        public decimal? TahsilEdilenTutar { get; set; }

        /// <summary>Teslimat anında alınan ödeme dağılımı.
        /// Null/boşsa yukarıdaki tek alan kullanılır.</summary>
        public IEnumerable<TeslimatOdemeReq>? Odemeler { get; set; }
    }

    public class TeslimatBasarisizReq : MellanexDto
    {
        public string Neden { get; set; } = string.Empty;
    }

    /// <summary>
    /// One line of a split payment taken at delivery.
    /// </summary>
    public class TeslimatOdemeReq : MellanexDto
    {
        public Guid OdemeTipiId { get; set; }
        public decimal Tutar { get; set; }

        /// <summary>Nakit için alınan tutar — para üstü hesabı için. Boşsa Tutar'a eşit alınır.</summary>
        public decimal? OdenenTutar { get; set; }
    }
}
