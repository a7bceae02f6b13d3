using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>
/// Son kullanma tarihine göre kalan günü ve yakınlık seviyesini hesaplayan SAF yardımcı.
/// Hesaplama katmanına özeldir; servis çağrısı içermez.
/// </summary>
public static class SktDegerlendirici
{
    /// <summary>Varsayılan uyarı eşiği; kalemde set edilmemişse bu gün sayısı kullanılır.</summary>
    private const int VarsayilanUyariGunu = 7;

    /// <summary>
    /// Bugün ile SKT arasındaki tam gün farkı. SKT yoksa <c>null</c>.
    /// Negatif değer SKT'nin geçtiğini belirtir.
    /// </summary>
    public static int? KalanGun(DateTime? skt, DateTime bugun)
    {
        if (skt is not { } tarih)
        {
            return null;
        }

        // Both dates are cut to midnight first, so the time of day never shifts the count: an
        // expiry at 08:00 tomorrow seen at 23:00 today still gives 1.
        return (tarih.Date - bugun.Date).Days;
    }

    /// <summary>Uyarı gün sayısı: kalemdeki eşik ya da 7.</summary>
    public static int UyariGunu(int kalemEsigi) =>
        kalemEsigi <= 0 ? VarsayilanUyariGunu : kalemEsigi;

    /// <summary>Normal / Yaklaşıyor / Kritik / Geçti.</summary>
    public static SktSeviyesi Seviye(DateTime? skt, DateTime bugun, int kalemEsigi)
    {
        var kalan = KalanGun(skt, bugun);
        if (kalan is null)
        {
            return SktSeviyesi.Normal;
        }

        // Order matters: an expired date must be caught before the Kritik check, since any
        // negative value would also pass the "<= 2" test.
        if (kalan.Value < 0)
        {
            return SktSeviyesi.Gecti;
        }

        // Days 0, 1 and 2 are always Kritik, even when the item's warning threshold is set below
        // 2.
        if (kalan.Value <= StokTakipSabitleri.KritikSktGunu)
        {
            return SktSeviyesi.Kritik;
        }

        return kalan.Value <= UyariGunu(kalemEsigi)
            ? SktSeviyesi.Yaklasiyor
            : SktSeviyesi.Normal;
    }
}
