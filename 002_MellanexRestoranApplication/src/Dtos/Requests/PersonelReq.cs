/*
 * Carries an AuthUserId plus optional KullaniciAdi and Sifre, a PersonelKodu, Ad and Soyad
 * defaulting to empty, an optional SubeId, both a PersonelRol and an optional RolTanimiId,
 * optional Pin and FcmToken, and Aktif true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class PersonelReq : MellanexDto
{
    public Guid AuthUserId { get; set; }
    public string? KullaniciAdi { get; set; }
    public string? Sifre { get; set; }
    public string PersonelKodu { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    public Guid? SubeId { get; set; }
    public PersonelRol Rol { get; set; }
    public Guid? RolTanimiId { get; set; }
    public string? Pin { get; set; }
    public string? FcmToken { get; set; }
    public bool Aktif { get; set; } = true;
}
