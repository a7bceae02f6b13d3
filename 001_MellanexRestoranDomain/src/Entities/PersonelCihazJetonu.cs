using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir personelin push alabileceği cihaz jetonu.
/// </summary>
public class PersonelCihazJetonu:MellanexBaseEntity
{
    public Guid PersonelId { get; set; }

    /// <summary>
    /// Defaults to an empty string, not null.
    /// </summary>
    public string Jeton { get; set; } = string.Empty;

    /// <summary>
    /// Jetonun ait olduğu uygulama.
    /// </summary>
    public CihazUygulamasi? Uygulama { get; set; }

    /// <summary>Son kayıt zamanı.</summary>
    public DateTime SonKayitTarihi { get; set; }

    public virtual Personel? Personel { get; set; }
}
