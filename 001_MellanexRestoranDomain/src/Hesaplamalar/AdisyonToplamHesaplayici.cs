using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>
/// Adisyon toplamını kalem kdv'lerinin ağırlıklı ortalamasıyla hesaplayan fonksiyon.
///
/// İndirim, KDV satırlarına orantılı paylaştırılır ve her kalemin KDV'si indirimli tutardan ayrı ayrı
/// hesaplanıp toplanır — farklı oranlı kalemlerde tek genel toplam × tek oran hatası çıkmasın diye.
/// Hesap aktif (iptal edilmemiş) kalemler üzerinden yapılır.
/// </summary>
public static class AdisyonToplamHesaplayici
{
    // KDV dahil tutardan KDV ayrılırken kullanılan yüzde tabanı.
    private const decimal YuzdeTabani = 100M;
    /// <summary>
    /// Amounts are money with kuruş precision, so every rounding in this class uses 2 places and
    /// AwayFromZero (0.125 → 0.13), not banker's rounding.
    /// </summary>
    private const int TutarOndalik = 2;

    /// <summary>Aktif kalemlerden ara/indirim/kdv/genel toplam üretir; tüm tutarlar 2 ondalığa yuvarlanır.</summary>
    public static AdisyonToplam Hesapla(IEnumerable<AdisyonKalem> kalemler, decimal indirimTutari)
    {
        var aktifKalemler = kalemler.Where(w => w.Durum == KalemDurum.Aktif).ToList();

        decimal araToplam = Yuvarla(aktifKalemler.Sum(s => s.SatirToplam));
        // The discount is clamped into 0..araToplam, so a negative or oversized discount can never
        // push the grand total below zero.
        decimal indirim = Math.Clamp(indirimTutari, 0M, araToplam);

        decimal genelToplam = Yuvarla(araToplam - indirim);

        // İndirim her kaleme genel/ara toplam oranıyla yansıtılır.
        decimal indirimOrani = araToplam > 0M ? genelToplam / araToplam : 1M;

        // The VAT of each line is summed unrounded and rounded once at the end, so per-line
        // rounding errors do not add up. Example: 100 at 10% and 100 at 20% with 20 off give 0.9
        // ratio, VAT 8.18 + 15.00 = 23.18.
        decimal kdvTutari = Yuvarla(aktifKalemler.Sum(s => SatirKdvsi(s, indirimOrani)));

        return new AdisyonToplam(araToplam, indirim, kdvTutari, genelToplam);
    }

    /// <summary>Birim fiyat ve seçenek ek fiyatından satır toplamını hesaplar.</summary>
    public static decimal SatirToplamiHesapla(decimal birimFiyat, decimal secenekEkFiyat, decimal miktar) =>
        Yuvarla((birimFiyat + secenekEkFiyat) * miktar);

    /// <summary>
    /// Bir kalemin ödenecek tutardaki payı — satır toplamı, genel toplamın ara toplama oranıyla çarpılıp
    /// yuvarlanır. Ara toplam sıfırsa satır toplamı olduğu gibi (yuvarlanarak) döner.
    /// </summary>
    public static decimal KalemPayiHesapla(decimal satirToplam, decimal araToplam, decimal genelToplam)
    {
        // A zero ara toplam would divide by zero, so the ratio falls back to 1 and the line keeps
        // its full amount.
        decimal oran = araToplam > 0 ? genelToplam / araToplam : 1M;
        return Yuvarla(satirToplam * oran);
    }

    /// <summary>Kalem payından, miktar kaleminde ödenecek oranın birim payını hesaplar.</summary>
    public static decimal BirimPayiHesapla(decimal kalemPayi, decimal kalemMiktari, decimal odenecekMiktar)
    {
        // A zero or negative item quantity would divide by zero, so no share is given.
        if (kalemMiktari <= 0) return 0M;
        // Dividing before multiplying keeps the unit share exact for partial payment. Example:
        // share 90 over 3 items, paying for 2 gives 60.
        return Yuvarla(kalemPayi / kalemMiktari * odenecekMiktar);
    }

    /// <summary>
    /// Extracts VAT from a VAT-inclusive amount: 118 at 18% gives 118 × 18 / 118 = 18. Left
    /// unrounded so the caller rounds the sum.
    /// </summary>
    private static decimal SatirKdvsi(AdisyonKalem kalem, decimal indirimOrani) =>
        kalem.SatirToplam * indirimOrani * kalem.KdvOrani / (YuzdeTabani + kalem.KdvOrani);

    private static decimal Yuvarla(decimal deger) => Math.Round(deger, TutarOndalik, MidpointRounding.AwayFromZero);
}
