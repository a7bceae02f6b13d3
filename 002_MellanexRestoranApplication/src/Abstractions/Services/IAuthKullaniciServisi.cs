/*
 * OlusturAsync may return null and leaves the username and password optional; the update calls
 * answer with bool, and RolAtaAsync returns no result.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IAuthKullaniciServisi
{
    Task<AuthKullaniciRes?> OlusturAsync(string ad, string soyad, PersonelRol rol, string? istenenKullaniciAdi = null, string? sifre = null);
    Task<bool> KullaniciAdiGuncelleAsync(Guid authUserId, string ad, string soyad, string kullaniciAdi);
    Task<bool> SifreGuncelleAsync(Guid authUserId, string sifre);
    Task RolAtaAsync(Guid authUserId, PersonelRol rol);
}
