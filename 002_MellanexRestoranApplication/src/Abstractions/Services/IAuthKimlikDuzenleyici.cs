/*
 * Edits keyed by authUserId that report success as bool; KullaniciAdindanIdAsync goes the other
 * way, from a username to a nullable id.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IAuthKimlikDuzenleyici
{
    Task<bool> KullaniciAdiDegistirAsync(Guid authUserId, string kullaniciAdi, string adSoyad);
    Task<Guid?> KullaniciAdindanIdAsync(string kullaniciAdi);
    Task<bool> SifreDogrulaAsync(Guid authUserId, string sifre);
    Task<bool> SifreDegistirAsync(Guid authUserId, string sifre);
}
