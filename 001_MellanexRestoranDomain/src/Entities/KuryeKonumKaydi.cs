using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kuryenin konum zaman serisindeki tek kayıt; varsa ilgili
/// <see cref="Teslimat"/> ile ilişkilendirilir.
/// </summary>
public class KuryeKonumKaydi:MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid KuryeId { get; set; }

    /// <summary>
    /// Kayıt sırasında taşınan teslimat; yoksa null.
    /// </summary>
    public Guid? TeslimatId { get; set; }

    /// <summary>
    /// Unlike the nullable last-known fields on Kurye, a position sample always has both
    /// coordinates.
    /// </summary>
    public double Enlem { get; set; }
    public double Boylam { get; set; }
    
    /// <summary>
    /// GPS'in tahmin ettiği metre cinsinden doğruluk.
    /// </summary>
    public double? Dogruluk { get; set; }

    /// <summary>
    /// Kayıt anındaki hız.
    /// </summary>
    public double? HizKmS { get; set; }
    
    /// <summary>
    /// Stored as UTC, as the name states.
    /// </summary>
    public DateTime KayitTarihiUtc { get; set; }

    public virtual Kurye Kurye { get; set; } = null!;
}
