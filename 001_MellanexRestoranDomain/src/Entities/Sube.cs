using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// İşletmenin bir şubesi; merkez senkronu için gereken kimlik ve lisans bilgilerini de tutar.
/// </summary>
public class Sube : MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// The short code stored next to the branch name.
    /// </summary>
    public string Kod { get; set; } = string.Empty;
    public string? Adres { get; set; }
    public string? Telefon { get; set; }
    /// <summary>
    /// İşletmenin merkez şubesi mi.
    /// </summary>
    public bool MerkezMi { get; set; }

    /// <summary>
    /// Bu şubeye özel ürün listesi kullanılsın diye işaretlenir — kapalıyken her şube tüm ürünleri görür.
    /// </summary>
    public bool OzelUrunMenusu { get; set; }

    /// <summary>Şubenin sunucudaki kısa adı.</summary>
    public string? SunucuSlug { get; set; }

    /// <summary>
    /// Şubenin işletme numarası.
    /// </summary>
    public string? SubeIsletmeNo { get; set; }

    /// <summary>
    /// Şubenin lisans anahtarı.
    /// </summary>
    public string? LisansAnahtari { get; set; }

    /// <summary>
    /// Merkez senkronunun değişimleri okumaya başlayacağı tarih.
    /// </summary>
    public DateTime? SenkronBaslangici { get; set; }

    /// <summary>
    /// Bu şube için son başarılı senkronun tarihi.
    /// </summary>
    public DateTime? SonSenkronTarihi { get; set; }
}
