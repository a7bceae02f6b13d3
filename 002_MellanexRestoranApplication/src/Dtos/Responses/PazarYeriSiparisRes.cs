/*
 * Represents an order received from a marketplace platform: the platform's package and order
 * numbers, the source app, status and delivery model enums, customer contact and address, a text
 * summary of items, order and delivery amounts, payment method text and the order time. Items
 * appear only as the KalemOzeti string, not as a list of lines.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class PazarYeriSiparisRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public PazarYeriPlatform Platform { get; set; }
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
    public decimal ToplamTutar { get; set; }
    public decimal TeslimatTutari { get; set; }
    public string? OdemeYontemi { get; set; }
    public DateTime SiparisTarihi { get; set; }
}
