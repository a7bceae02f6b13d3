namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Çek ya da senedin yaşam döngüsündeki durumu.
/// </summary>
public enum CekSenetDurumu
{
    /// <summary>
    /// Tahsil/ödeme bekliyor; portföyde duruyor.
    /// </summary>
    Portfoyde = 1,

    /// <summary>
    /// Alınan çek/senet üçüncü kişiye ciro edildi.
    /// </summary>
    Ciro = 2,

    /// <summary>
    /// Tahsilat için bankaya gönderildi.
    /// </summary>
    BankayaGonderildi = 3,

    /// <summary>
    /// Tahsil edildi.
    /// </summary>
    Tahsil = 4,

    /// <summary>
    /// Verilen çek/senet ödendi.
    /// </summary>
    Odendi = 5,

    /// <summary>
    /// Karşılıksız çıktı.
    /// </summary>
    Karsiliksiz = 6,

    /// <summary>
    /// İade edildi.
    /// </summary>
    Iade = 7,
}
