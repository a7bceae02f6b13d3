/*
 * Answers a user's profile, role and endpoint-code queries from the auth database. Each public
 * method first resolves the user through KullaniciBulAsync. An unparseable id or a soft-deleted
 * user therefore yields null, an empty role list or an empty endpoint list rather than an error.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Mellanex.Auth.Domain.Entities.Identity;
using Mellanex.Auth.Persistence.Contexts;

namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Kullanicinin kendi profili/rol/yetki ozeti.
/// </summary>
public sealed class KullaniciProfilServisi
{
    private readonly UserManager<AppUser> _kullaniciYoneticisi;
    private readonly AuthDbContext _baglam;

    public KullaniciProfilServisi(UserManager<AppUser> kullaniciYoneticisi, AuthDbContext baglam)
    {
        _kullaniciYoneticisi = kullaniciYoneticisi;
        _baglam = baglam;
    }

    public async Task<object?> ProfilAsync(string? kullaniciId)
    {
        var kullanici = await KullaniciBulAsync(kullaniciId);
        // id and kullaniciId carry the same value.
        return kullanici is null ? null : new
        {
            id = kullanici.Id,
            kullaniciId = kullanici.Id,
            adSoyad = kullanici.NameSurname,
            kullaniciAdi = kullanici.UserName,
            email = kullanici.Email,
            telefon = kullanici.PhoneNumber,
            musteriId = kullanici.CustomerId,
            aktif = kullanici.RowIsActive
        };
    }

    public async Task<object> RollerAsync(string? kullaniciId)
    {
        var kullanici = await KullaniciBulAsync(kullaniciId);
        return new { roller = kullanici is null ? new List<string>() : await _kullaniciYoneticisi.GetRolesAsync(kullanici) };
    }

    public async Task<object> YetkilerAsync(string? kullaniciId)
    {
        var kullanici = await KullaniciBulAsync(kullaniciId);
        if (kullanici is null)
        {
            return new { endpointler = Array.Empty<string>() };
        }

        var roller = await _kullaniciYoneticisi.GetRolesAsync(kullanici);
        // Collects the codes of endpoints linked to any of the user's roles; Distinct drops codes
        // that several roles share.
        var endpointler = await _baglam.Endpoints
            .Where(u => u.Roles.Any(r => roller.Contains(r.Name!)))
            .Select(u => u.Code)
            .Distinct()
            .ToListAsync();
        return new { endpointler };
    }

    private async Task<AppUser?> KullaniciBulAsync(string? kullaniciId)
    {
        // A null or non-GUID id returns null without querying the database.
        if (!Guid.TryParse(kullaniciId, out var kimlik))
        {
            return null;
        }

        // Reads Users directly, with an explicit filter that leaves out soft-deleted rows.
        return await _baglam.Users.FirstOrDefaultAsync(k => k.Id == kimlik && !k.RowIsDeleted);
    }
}
