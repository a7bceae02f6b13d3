/*
 * Carries one PersonelRes record as plain settable properties with no logic. It derives from
 * MellanexDto and implements IMellanexIdDto alongside its Guid Id.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class PersonelRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public Guid AuthUserId { get; set; }
    public string KullaniciAdi { get; set; } = string.Empty;
    public string PersonelKodu { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    public PersonelRol Rol { get; set; }
    /// <summary>
    /// RolTanimiId is a nullable Guid beside the non-null Rol enum, so a record can carry a
    /// PersonelRol with no linked definition. RolTanimiAdi is nullable to match.
    /// </summary>
    public Guid? RolTanimiId { get; set; }
    public string? RolTanimiAdi { get; set; }
    public bool Aktif { get; set; }
}
