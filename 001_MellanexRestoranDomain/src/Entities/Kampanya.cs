using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kampanya — kosullari ve hedefleriyle birlikte.
/// </summary>
public class Kampanya : MellanexBaseEntity, IOpsiyonelSubeliVarlik
{
    /// <summary>
    /// Ad and Kod are required text; a null SubeId means the campaign applies in all branches.
    /// </summary>
    public string Ad { get; set; } = string.Empty;
    public string Kod { get; set; } = string.Empty;
    /// <summary>
    /// Kampanyanin gecerli oldugu sube (<c>SubeId == null</c> ise tum subeler).
    /// </summary>
    public Guid? SubeId { get; set; }
    /// <summary>
    /// Kampanyanin uygulanma onceligi.
    /// </summary>
    public short Oncelik { get; set; }
    /// <summary>
    /// Baska kampanyalarla birlestirilemez mi?
    /// </summary>
    public bool Birlesemez { get; set; }
    /// <summary>
    /// Null dates leave that end of the validity window open.
    /// </summary>
    public string? KuponKodu { get; set; }
    public DateTime? BaslangicTarihi { get; set; }
    public DateTime? BitisTarihi { get; set; }
    /// <summary>
    /// New campaigns default to a percentage discount; EtkiDegeri is read according to this type.
    /// </summary>
    public KampanyaEtkiTipi EtkiTipi { get; set; } = KampanyaEtkiTipi.YuzdeIndirim;
    public decimal EtkiDegeri { get; set; }
    /// <summary>
    /// The buy and pay counts are used for buy-X-pay-Y deals, for example buy 3 pay 2.
    /// </summary>
    public short AlAdet { get; set; }
    public short OdeAdet { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// A campaign holds its own conditions and targets.
    /// </summary>
    public virtual ICollection<KampanyaKosul> Kosullar { get; set; } = default!;
    public virtual ICollection<KampanyaHedef> Hedefler { get; set; } = default!;
}
