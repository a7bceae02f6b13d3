/*
 * A staff member of a branch, tied to an authentication user through AuthUserId, with login name,
 * code, names, role, optional role definition, PIN hash and push token.
 */
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

public class Personel : MellanexBaseEntity, ISubeliVarlik
{
    public Guid SubeId { get; set; }
    public Guid AuthUserId { get; set; }
    public string KullaniciAdi { get; set; } = string.Empty;
    public string PersonelKodu { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    /// <summary>
    /// Rol holds the fixed enum role, and RolTanimiId can also link a RolTanimi record, so both are
    /// kept side by side.
    /// </summary>
    public PersonelRol Rol { get; set; }
    public Guid? RolTanimiId { get; set; }
    public virtual RolTanimi? RolTanimi { get; set; }
    /// <summary>
    /// Only a hash of the PIN is stored, never the PIN itself.
    /// </summary>
    public string? PinHash { get; set; }
    public string? FcmToken { get; set; }
}
