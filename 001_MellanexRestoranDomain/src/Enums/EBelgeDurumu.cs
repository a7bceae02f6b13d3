namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// E-belgenin yaşam döngüsündeki durumu.
/// </summary>
public enum EBelgeDurumu
{
    /// <summary>Entegratöre henüz gönderilmedi.</summary>
    Taslak = 1,
    /// <summary>Sağlayıcı belgeyi hazırladı; henüz iletilmedi.</summary>
    Olusturuldu = 2,
    /// <summary>Gönderildi.</summary>
    Gonderildi = 3,
    /// <summary>Alıcı kabul etti.</summary>
    KabulEdildi = 4,
    /// <summary>Alıcı red yanıtı verdi.</summary>
    Reddedildi = 5,
    /// <summary>Belge iptal edildi.</summary>
    Iptal = 6,
    /// <summary>Red sonrası itiraz açıldı.</summary>
    Itiraz = 7,
    /// <summary>Sağlayıcı tarafında bir hata oluştu.</summary>
    Hata = 8
}
