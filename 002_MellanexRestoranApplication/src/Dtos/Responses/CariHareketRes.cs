/*
 * Row keyed by Id and CariId with a CariHareketTuru, a decimal Tutar and YuruyenBakiye, an
 * optional AdisyonNo, name strings and a HareketTarihi. It has an Id but does not implement
 * IMellanexIdDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class CariHareketRes : MellanexDto
{
    public Guid Id { get; set; }

    public Guid CariId { get; set; }

    public CariHareketTuru Tur { get; set; }

    public decimal Tutar { get; set; }

    /// <summary>
    /// Stored as given; nothing here recomputes it from Tutar.
    /// </summary>
    public decimal YuruyenBakiye { get; set; }

    public long? AdisyonNo { get; set; }

    public string? OdemeTipiAdi { get; set; }

    public string? PersonelAdi { get; set; }

    public string? Aciklama { get; set; }

    public DateTime HareketTarihi { get; set; }
}
