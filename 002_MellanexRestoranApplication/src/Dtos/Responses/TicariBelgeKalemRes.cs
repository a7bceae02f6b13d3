/*
 * Line response keyed by Id and BelgeId, with an optional UrunId and product or service names, a
 * Sira position, a quantity with its StokBirim, a unit price, discount and tax rates, and a stored
 * SatirToplam.
 */
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// One line of a commercial document. It does not derive from MellanexDto.
/// </summary>
public class TicariBelgeKalemRes : IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid BelgeId { get; set; }
    public Guid? UrunId { get; set; }
    public string? UrunAdi { get; set; }
    public string? HizmetAdi { get; set; }
    /// <summary>
    /// Sira is a short, so it holds at most 32,767.
    /// </summary>
    public short Sira { get; set; }
    public decimal Miktar { get; set; }
    public StokBirim Birim { get; set; }
    public decimal BirimFiyat { get; set; }
    public decimal IskontoYuzde { get; set; }
    public decimal KdvOrani { get; set; }
    public decimal SatirToplam { get; set; }
}
