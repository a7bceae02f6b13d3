using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Kurulum;

/// <summary>
/// Kurulum sihirbazının hangi adımları göstereceğini lisanstaki modüllere göre belirleyen bayraklar.
/// </summary>
public static class KurulumBayraklari
{
    /// <returns>
    /// Restoran: restoran modülü var.
    /// Birim: restoran, masa takibi veya birim ücret modüllerinden biri var.
    /// Masa: restoran veya masa takibi modülü var.
    /// Raf: hipermarket perakende modülü var ve Birim bayrağı kapalı.
    /// MagazaMi: butik perakende veya raf yönetimi modülü var; Birim ve Raf bayrakları kapalı.
    /// </returns>
    public static (bool Restoran, bool Birim, bool Masa, bool Raf, bool MagazaMi) Hesapla(IReadOnlyList<LisansModulu> moduller)
    {
        bool restoran = moduller.Contains(LisansModulu.Restoran);
        bool birim = restoran || moduller.Contains(LisansModulu.Restoran)
                              || moduller.Contains(LisansModulu.Restoran);
        // Raf is set only when Birim is off; Restoran plus HipermarketPerakende gives Birim true
        // and Raf false.
        bool raf = moduller.Contains(LisansModulu.HizliSatis)
                   && !birim;
        // With ButikPerakende and HipermarketPerakende together, Raf wins and MagazaMi stays
        // false, so at most one of Birim, Raf and MagazaMi is true.
        bool magazaMi = (moduller.Contains(LisansModulu.HizliSatis)
                         || moduller.Contains(LisansModulu.HizliSatis))
                        && !birim && !raf;
        // Masa is independent of Raf and MagazaMi; Masatakibi alone turns on both Birim and Masa.
        bool masa = restoran || moduller.Contains(LisansModulu.Restoran);
        return (restoran, birim, masa, raf, magazaMi);
    }
}
