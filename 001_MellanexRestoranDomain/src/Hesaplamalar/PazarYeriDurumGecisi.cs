using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Decides whether an incoming marketplace status should overwrite the stored one; final states
/// never change again.
/// </summary>
public static class PazarYeriDurumGecisi
{
    private static readonly HashSet<PazarYeriSiparisDurum> SonDurumlar =
    [
        PazarYeriSiparisDurum.TeslimEdildi,
        PazarYeriSiparisDurum.IptalEdildi,
        PazarYeriSiparisDurum.Karsilanamadi
    ];

    private static readonly HashSet<PazarYeriSiparisDurum> IptalDurumlari =
    [
        PazarYeriSiparisDurum.IptalEdildi,
        PazarYeriSiparisDurum.Karsilanamadi
    ];

    /// <summary>
    /// Same status twice returns false, so repeated notifications cause no update.
    /// </summary>
    public static bool GuncellenmeliMi(PazarYeriSiparisDurum mevcut, PazarYeriSiparisDurum gelen)
    {
        if (mevcut == gelen || SonDurumlar.Contains(mevcut))
        {
            return false;
        }

        // A cancel or unfulfilled notice wins from any non-final state, even if its numeric code
        // is lower.
        if (IptalDurumlari.Contains(gelen))
        {
            return true;
        }

        // Pazaryeri bildirimleri artan sayısal kod taşır ve sıra dışı gelebilir:
        // daha ileri bir durum geldiyse sürecin ilerlediğini kabul edip atlanan
        // aşamalara geri dönmeyiz.
        return (int)gelen > (int)mevcut;
    }
}
