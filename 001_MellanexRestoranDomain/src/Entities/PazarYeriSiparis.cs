using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Pazar yeri platformundan gelen sipariş kaydı.
/// </summary>
public class PazarYeriSiparis:MellanexBaseEntity
{
    /// <summary>
    /// An incoming marketplace order.
    /// </summary>
    public PazarYeriPlatform Platform { get; set; }

    /// <summary>
    /// Platformun bu sipariş paketine verdiği kimlik.
    /// </summary>
    public string? PaketId { get; set; }
    
    public string? SiparisNo { get; set; }
    public string? KaynakUygulama { get; set; }

    /// <summary>
    /// There is no default, so this starts at the enum's zero value.
    /// </summary>
    public PazarYeriSiparisDurum Durum { get; set; }
    
    /// <summary>
    /// Teslimatın şubenin kendi kuryesiyle mi yoksa platformun kuryesiyle mi yapıldığı.
    /// </summary>
    public PazarYeriTeslimatModeli TeslimatModeli { get; set; }

    public string? MusteriAdi { get; set; }
    public string? MusteriTelefonu { get; set; }

    /// <summary>
    /// Platformun bu sipariş için ürettiği maskelenmiş müşteri arama kodu.
    /// </summary>
    public string? AramaKodu { get; set; }
    public string? TeslimatAdresi { get; set; }
    public string? MusteriNotu { get; set; }
    
    /// <summary>
    /// Sipariş kalemlerinin özeti.
    /// </summary>
    public string? KalemOzeti { get; set; }
    /// <summary>
    /// The delivery fee is kept separately from the order total.
    /// </summary>
    public decimal ToplamTutar { get; set; }
    public decimal TeslimatTutari { get; set; }

    /// <summary>
    /// Müşterinin ödeme yöntemi.
    /// </summary>
    public string? OdemeYontemi { get; set; }

    /// <summary>
    /// Platformdan geldiği şekliyle ham veri.
    /// </summary>
    public string? HamVeri { get; set; }
    public DateTime SiparisTarihi { get; set; }
    
    /// <summary>
    /// Şubenin siparişi kabul ettiği zaman.
    /// </summary>
    public DateTime? KabulTarihi { get; set; }

    /// <summary>
    /// Marks orders handled by automatic accept.
    /// </summary>
    public bool OtomatikIslendiMi { get; set; }
    
    /// <summary>
    /// Aynı sipariş için gelen güncellemelerin sürüm numarası.
    /// </summary>
    public int Versiyon { get; set; }
}
