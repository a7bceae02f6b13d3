/*
 * Turns a branch license string into a branch identity only when it decodes as valid, names
 * exactly one branch and belongs to the central license currently loaded; every other case yields
 * null. MerkezeAitMi and KimlikKur are public and static, so the same version rules apply to a
 * LisansCozumu decoded elsewhere.
 */
using Mellanex.Lisans.Cekirdek;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Dtos.Lisans;

namespace Mellanex.Restoran.Infrastructure.Lisans;

// Şube lisansını çözüp açık olan merkez lisansıyla eşleştirir.
public class SubeLisansDogrulayici : ISubeLisansDogrulayici
{
    private readonly ILisansSlugKaynagi _merkezLisansi;

    public SubeLisansDogrulayici(ILisansSlugKaynagi merkezLisansi)
    {
        _merkezLisansi = merkezLisansi;
    }

    public SubeLisansKimligi? SubeKimligiCoz(string? subeLisansi)
    {
        if (string.IsNullOrWhiteSpace(subeLisansi))
        {
            return null;
        }

        var cozum = LisansAnahtarCozucu.Coz(subeLisansi.Trim());
        if (!cozum.GecerliMi || cozum.SubeListesi.Count != 1)
        {
            return null;
        }

        // Without a central business number nothing can match, so every branch license is
        // rejected.
        var merkezNo = _merkezLisansi.IsletmeNo;
        if (string.IsNullOrWhiteSpace(merkezNo) || !MerkezeAitMi(cozum, merkezNo))
        {
            return null;
        }

        return KimlikKur(cozum);
    }

    // Sürüm 9 ve üstü lisanslar şubenin kendi işletme numarasını ve merkezin numarasını ayrı taşır;
    // daha eski lisanslarda işletme numarası merkezinkidir.
    public static SubeLisansKimligi KimlikKur(LisansCozumu cozum)
    {
        var isletmeNo = cozum.Surum >= 9 ? cozum.IsletmeNo : null;
        return new SubeLisansKimligi(cozum.SubeListesi[0], isletmeNo);
    }

    public static bool MerkezeAitMi(LisansCozumu cozum, string merkezNo)
        => string.Equals(
            cozum.Surum >= 9 ? cozum.MerkezIsletmeNo : cozum.IsletmeNo,
            merkezNo,
            StringComparison.Ordinal);
}
