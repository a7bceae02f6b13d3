namespace Mellanex.Restoran.Application.Abstractions.Guvenlik;

/// <summary>
/// Saklanan hassas değerleri koruma ve çözme kapısı.
/// </summary>
public interface IHassasVeriKoruyucu
{
    /// <summary>
    /// Koru turns a plain value into its stored form and Coz reverses it.
    /// </summary>
    string Koru(string acikDeger);

    string Coz(string saklananDeger);

    /// <summary>
    /// Tells whether a stored value is already in protected form, for example to avoid protecting
    /// it twice.
    /// </summary>
    bool KorunmusMu(string saklananDeger);
}
