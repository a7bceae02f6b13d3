using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Personele gönderilen bildirim kaydı.
/// </summary>
public class PersonelBildirim:MellanexBaseEntity
{
    public Guid PersonelId { get; set; }

    /// <summary>
    /// Bildirim türü.
    /// </summary>
    public string Tur { get; set; } = string.Empty;

    public string Baslik { get; set; } = string.Empty;

    public string Govde { get; set; } = string.Empty;

    /// <summary>JSON deepLink/varlık id'leri için.</summary>
    public string? Veri { get; set; }

    /// <summary>
    /// Read state and push delivery are tracked independently of each other.
    /// </summary>
    public bool OkunduMu { get; set; }

    public bool PushGonderildiMi { get; set; }

    public virtual Personel? Personel { get; set; }
}
