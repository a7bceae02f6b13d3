using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Common;

/// <summary>
/// Pazar yeri sağlayıcısından gelen normalize edilmiş sipariş paketi;
/// idempotent alım için dış sipariş anahtarı ve gelen ham gövdeyi taşır.
/// </summary>
public class PazarYeriPaket
{
    /// <summary>
    /// All text fields are nullable because providers may omit them; only amounts, status, delivery
    /// model and order date always hold a value.
    /// </summary>
    public string? PaketId { get; set; }
    public string? SiparisNo { get; set; }
    public string? KaynakUygulama { get; set; }
    public PazarYeriSiparisDurum Durum { get; set; }
    public PazarYeriTeslimatModeli TeslimatModeli { get; set; }
    public string? MusteriAdi { get; set; }
    public string? MusteriTelefonu { get; set; }
    public string? AramaKodu { get; set; }
    public string? TeslimatAdresi { get; set; }
    public string? MusteriNotu { get; set; }
    public string? KalemOzeti { get; set; }
    /// <summary>
    /// Amounts use decimal to keep currency exact.
    /// </summary>
    public decimal ToplamTutar { get; set; }
    public decimal TeslimatTutari { get; set; }
    public string? OdemeYontemi { get; set; }
    public DateTime SiparisTarihi { get; set; }
    /// <summary>
    /// Raw incoming body kept alongside the normalised fields.
    /// </summary>
    public string? HamVeri { get; set; }
}
