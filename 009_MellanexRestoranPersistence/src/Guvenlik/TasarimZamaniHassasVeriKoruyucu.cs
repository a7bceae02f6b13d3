using Mellanex.Restoran.Application.Abstractions.Guvenlik;

namespace Mellanex.Restoran.Persistence.Guvenlik;

/// <summary>
/// Tasarim zamaninda gercek koruyucu olmadan calisabilmek icin degeri oldugu gibi
/// birakan koruyucu.
/// </summary>
internal sealed class TasarimZamaniHassasVeriKoruyucu : IHassasVeriKoruyucu
{
    /// <summary>
    /// Reporting every value as unprotected and returning values unchanged lets the model be built
    /// at design time without keys.
    /// </summary>
    public bool KorunmusMu(string saklananDeger)
        => false;

    public string Koru(string acikDeger)
        => acikDeger;

    public string Coz(string saklananDeger)
        => saklananDeger;
}
