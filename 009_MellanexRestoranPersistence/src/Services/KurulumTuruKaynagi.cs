/*
 * Decides whether this install is a branch install by checking, in order, the type fixed by the
 * license key, the Kurulum:Tur setting, the business profile value, a 30-second memory cache
 * entry, and finally the Sube table. Only the answer derived from the table is cached, and
 * OnbellegiTemizle drops it so the next call queries again.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
///     Kurulum turunun kaynagi (bkz. <see cref="IKurulumTuruKaynagi" />) — sirasiyla: lisans anahtarindaki tur >>
///     yapilandirma dosyasindaki <c>Kurulum:Tur</c> >> isletme profilindeki deger >> kisa sureli onbellek >>
///     <see cref="Sube" /> tablosunun durumu (silinmemis sube varsa ve hicbiri merkez degilse sube kurulumudur).
/// </summary>
public class KurulumTuruKaynagi : IKurulumTuruKaynagi
{
    /// <summary>Sube tablosundan turetilen sonucun onbellek anahtari.</summary>
    private const string OnbellekAnahtari = "mellanex.sube-kurulumu";

    /// <summary>Sube tablosundan turetilen sonucun onbellekte kalma suresi.</summary>
    private static readonly TimeSpan OnbellekSuresi = TimeSpan.FromSeconds(30);

    private readonly RestoranDbContext _context;
    private readonly IIsletmeProfilKaynagi _profilKaynagi;
    private readonly IMemoryCache _onbellek;
    private readonly IConfiguration _yapilandirma;
    private readonly ILisansSlugKaynagi _lisans;

    public KurulumTuruKaynagi(
        RestoranDbContext context,
        IIsletmeProfilKaynagi profilKaynagi,
        IMemoryCache onbellek,
        IConfiguration yapilandirma,
        ILisansSlugKaynagi lisans)
    {
        _context = context;
        _profilKaynagi = profilKaynagi;
        _onbellek = onbellek;
        _yapilandirma = yapilandirma;
        _lisans = lisans;
    }

    /// <inheritdoc />
    public KurulumTuru? BeklenenTur => _lisans.AnahtardakiTur ?? AyardakiTur();

    /// <summary>Yapilandirma dosyasindaki <c>Kurulum:Tur</c> — bilinmeyen ya da bos ise <c>null</c>.</summary>
    private KurulumTuru? AyardakiTur()
    {
        // Parsing ignores case, and IsDefined rejects numeric strings such as "7" that parse but
        // name no member, so an empty, unknown or numeric setting yields null.
        return Enum.TryParse<KurulumTuru>(_yapilandirma["Kurulum:Tur"], true, out var tur)
               && Enum.IsDefined(tur)
            ? tur
            : null;
    }

    /// <inheritdoc />
    public async Task<bool> SubeKurulumuMuAsync()
    {
        // A type fixed by the license or the setting skips the profile, the cache and the
        // database.
        if (BeklenenTur is { } kilitliTur) return kilitliTur == KurulumTuru.Sube;
        if (_profilKaynagi.Profil?.SubeKurulumuMu is { } profildeVar) return profildeVar;
        // A cached false is reused just like a cached true until it expires.
        if (_onbellek.TryGetValue(OnbellekAnahtari, out bool onceki)) return onceki;

        // Query filters are bypassed, so only the explicit RowIsDeleted check excludes rows.
        List<bool> merkezKararlari = await _context.Subeler.IgnoreQueryFilters().AsNoTracking()
            .Where(w => !w.RowIsDeleted)
            .Select(s => s.MerkezMi)
            .ToListAsync();
        // With no rows the result is false; [false, false] gives true; [false, true] gives false
        // because a headquarters branch exists.
        var sonDeger = merkezKararlari.Count > 0 && merkezKararlari.All(merkezMi => !merkezMi);

        // Storing false as well means an empty table is checked again only after 30 seconds or a
        // cache clear.
        _onbellek.Set(OnbellekAnahtari, sonDeger, OnbellekSuresi);
        return sonDeger;
    }

    /// <inheritdoc />
    public async Task<PersonelRol> UstRolAsync()
    {
        return await SubeKurulumuMuAsync() ? PersonelRol.Yonetici : PersonelRol.Yonetici;
    }

    /// <inheritdoc />
    public async Task<bool> UstRolMuAsync(PersonelRol rol)
    {
        return rol == PersonelRol.Yonetici || (rol == PersonelRol.Yonetici && await SubeKurulumuMuAsync());
    }

    /// <inheritdoc />
    public void OnbellegiTemizle()
    {
        _onbellek.Remove(OnbellekAnahtari);
    }
}
