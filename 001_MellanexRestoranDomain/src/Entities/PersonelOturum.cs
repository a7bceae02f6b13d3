using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Bir personelin cihaz üzerindeki oturumu. Giriş PIN'iyle açılır, her istekte
/// son istek tarihi güncellenir; logout'ta kapatılır.
/// </summary>
public class PersonelOturum : MellanexBaseEntity
{
    /// <summary>
    /// The session belongs to one staff member on one device; the device is part of the session's
    /// identity.
    /// </summary>
    public Guid PersonelId { get; set; }
    public Guid CihazId { get; set; }

    public DateTime BaslangicTarihi { get; set; }
    public DateTime SonIstekTarihi { get; set; }
    /// <summary>
    /// Null while the session is open; a value here marks the session as closed.
    /// </summary>
    public DateTime? KapanisTarihi { get; set; }

    public virtual Personel Personel { get; set; } = null!;
    public virtual Cihaz Cihaz { get; set; } = null!;
}
