namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Lisansın durumu.
/// </summary>
public enum LisansDurumKodu
{
    /// <summary>
    /// Lisans geçerli.
    /// </summary>
    Gecerli = 0,

    /// <summary>
    /// Lisans geçersiz.
    /// </summary>
    Gecersiz = 1,

    /// <summary>
    /// Lisans başka bir kurulumda etkin.
    /// </summary>
    BaskaKurulumdaEtkin = 2,

    /// <summary>
    /// Etkinleştirme bekliyor.
    /// </summary>
    EtkinlestirmeBekliyor = 3,

    /// <summary>
    /// Askıya alındı.
    /// </summary>
    AskiyaAlindi = 4
}
