/*
 * Response for one TicariBelge header: the BelgeTuru, number, CariId, optional KaynakBelgeId,
 * status, dates, four decimal totals, currency and rate, several flags, and its
 * TicariBelgeKalemRes lines.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TicariBelgeRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public BelgeTuru BelgeTuru { get; set; }
    public string BelgeNo { get; set; } = string.Empty;
    public Guid CariId { get; set; }
    public string? CariAdi { get; set; }
    public Guid? KaynakBelgeId { get; set; }
    public BelgeDurumu Durum { get; set; }
    public DateTime Tarih { get; set; }
    public DateTime? VadeTarihi { get; set; }
    public decimal AraToplam { get; set; }
    public decimal IskontoToplam { get; set; }
    public decimal KdvToplam { get; set; }
    public decimal GenelToplam { get; set; }
    /// <summary>
    /// Defaults to the ISO 4217 code TRY when left unset; Kur has no such initializer and reads 0.
    /// </summary>
    public string DovizKodu { get; set; } = "TRY";
    public decimal Kur { get; set; }
    public bool KapaliMi { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
    public List<TicariBelgeKalemRes> Kalemler { get; set; } = [];
    public bool TaramasiVarMi { get; set; }
}
