using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir ödeme tipi için saklanan anahtar-değer parametresi.
/// </summary>
public class OdemeTipiParametresi:MellanexBaseEntity
{
    /// <summary>
    /// Key-value pair. Deger may be null.
    /// </summary>
    public Guid OdemeTipiId { get; set; }
    public string Anahtar { get; set; } = string.Empty;
    public string? Deger { get; set; }

    public virtual OdemeTipi? OdemeTipi { get; set; }
}
