/*
 * Adapts ASP.NET Core Identity's UserManager to the application's service interface so callers can
 * rename an account, look up an id by user name, check a password and set a new password. Each
 * method looks the user up by the Guid rendered as a string and reports a missing user or a failed
 * Identity step as false or null instead of throwing.
 */
using Microsoft.AspNetCore.Identity;
using Mellanex.Auth.Domain.Entities.Identity;
using Mellanex.Restoran.Application.Abstractions.Services;

namespace Mellanex.Restoran.API.Yetkilendirme;

public sealed class AuthKimlikDuzenleyici : IAuthKimlikDuzenleyici
{
    private readonly UserManager<AppUser> _kullaniciYoneticisi;

    public AuthKimlikDuzenleyici(UserManager<AppUser> kullaniciYoneticisi)
    {
        _kullaniciYoneticisi = kullaniciYoneticisi;
    }

    /// <summary>
    /// The user name goes through SetUserNameAsync first; if that fails, the full name is never
    /// touched. UpdateAsync then saves the full-name change, and its result decides the return
    /// value.
    /// </summary>
    public async Task<bool> KullaniciAdiDegistirAsync(Guid authUserId, string kullaniciAdi, string adSoyad)
    {
        AppUser? kullanici = await _kullaniciYoneticisi.FindByIdAsync(authUserId.ToString());
        if (kullanici is null)
            return false;

        if (!(await _kullaniciYoneticisi.SetUserNameAsync(kullanici, kullaniciAdi)).Succeeded)
            return false;

        kullanici.NameSurname = adSoyad;

        IdentityResult sonuc = await _kullaniciYoneticisi.UpdateAsync(kullanici);
        return sonuc.Succeeded;
    }

    public async Task<Guid?> KullaniciAdindanIdAsync(string kullaniciAdi)
    {
        AppUser? kullanici = await _kullaniciYoneticisi.FindByNameAsync(kullaniciAdi);
        // The Id is turned into text and parsed back as a Guid, so an id that is not Guid-shaped
        // makes Guid.Parse throw a FormatException.
        return kullanici is null ? null : Guid.Parse(kullanici.Id.ToString());
    }

    public async Task<bool> SifreDogrulaAsync(Guid authUserId, string sifre)
    {
        // Null, empty or whitespace-only passwords are rejected before any database lookup.
        if (string.IsNullOrWhiteSpace(sifre))
            return false;

        AppUser? kullanici = await _kullaniciYoneticisi.FindByIdAsync(authUserId.ToString());
        if (kullanici is null)
            return false;

        return await _kullaniciYoneticisi.CheckPasswordAsync(kullanici, sifre);
    }

    public async Task<bool> SifreDegistirAsync(Guid authUserId, string sifre)
    {
        AppUser? kullanici = await _kullaniciYoneticisi.FindByIdAsync(authUserId.ToString());
        if (kullanici is null)
            return false;

        // A reset token is generated and used at once, so the password is replaced without the
        // current one. ResetPasswordAsync still runs Identity's password validators, and a
        // rejected password returns false.
        string token = await _kullaniciYoneticisi.GeneratePasswordResetTokenAsync(kullanici);
        IdentityResult sonuc = await _kullaniciYoneticisi.ResetPasswordAsync(kullanici, token, sifre);

        return sonuc.Succeeded;
    }
}
