namespace Mellanex.Restoran.Domain.Hesaplamalar.Stok;

/// <summary>
/// Yeni bir girişle ağırlıklı ortalama maliyeti hesaplar. Geçersiz girişte mevcut ortalama korunur;
/// mevcut stok ya da ortalama yoksa giriş fiyatı ortalama olur. Sonuç dört haneye yuvarlanır.
/// </summary>
public static class AgirlikliOrtalamaMaliyet
{
    public static decimal Hesapla(decimal mevcutMiktar, decimal mevcutOrtalama, decimal girisMiktari, decimal girisFiyati)
    {
        if (girisMiktari <= 0 || girisFiyati <= 0) return mevcutOrtalama;
        // Negative or zero stock is treated as empty, so the new price replaces the average.
        // Example: 10 at 5 plus 30 at 9 gives (50+270)/40 = 8.
        if (mevcutMiktar <= 0 || mevcutOrtalama <= 0) return girisFiyati;
        return decimal.Round((mevcutMiktar * mevcutOrtalama + girisMiktari * girisFiyati) / (mevcutMiktar + girisMiktari), 4);
    }
}
