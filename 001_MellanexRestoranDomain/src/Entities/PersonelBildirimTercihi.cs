using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;
/// <summary>
/// Personelin her bildirim türü için push tercihi
/// </summary>
public class PersonelBildirimTercihi:MellanexBaseEntity
{
    /// <summary>
    /// One row per staff member and notification type. Push is on by default.
    /// </summary>
    public Guid PersonelId { get; set; }

    public string Tur { get; set; } = string.Empty;

    public bool PushAcik { get; set; } = true;

    public virtual Personel? Personel { get; set; }
}
