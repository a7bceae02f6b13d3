using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Şubenin bir pazar yeri platformuyla bağlantı bilgileri.
/// </summary>
public class PazarYeriAyar:MellanexBaseEntity
{
    /// <summary>
    /// Connection settings for one marketplace platform.
    /// </summary>
    public PazarYeriPlatform Platform { get; set; }

    /// <summary>
    /// Platformdaki satıcı kimliği.
    /// </summary>
    public string? SaticiId { get; set; }

    /// <summary>
    /// The raw key is kept next to a masked copy used for display.
    /// </summary>
    public string? ApiAnahtari { get; set; }
    
    /// <summary>
    /// Ekranda gösterilmek üzere maskelenmiş API anahtarı.
    /// </summary>
    public string? ApiAnahtariMaskeli { get; set; }

    /// <summary>
    /// Platform API şifresi.
    /// </summary>
    public string? ApiSifresi { get; set; }

    public string? MagazaId { get; set; }

    /// <summary>
    /// Platform tarafındaki yetkilinin e-posta adresi.
    /// </summary>
    public string? YetkiliEposta { get; set; }
    public string? WebhookGizliAnahtari { get; set; }
    
    /// <summary>
    /// Test ortamı mı.
    /// </summary>
    public bool SandboxMi { get; set; }
    
    /// <summary>
    /// Sipariş geldiğinde beklemeksizin kabul et.
    /// </summary>
    public bool OtomatikKabulEtsinMi { get; set; }
    public bool OtomatikHazirYapsinMi { get; set; }

    /// <summary>Otomatik kabulden sonra kaç dakikada hazır işaretlesin.</summary>
    public short OtomatikHazirlikSuresiDk { get; set; } = 20;
    public short OtomatikHazirDakika { get; set; } = 15;
    
    public DateTime? SonSenkronTarihi { get; set; }
}
