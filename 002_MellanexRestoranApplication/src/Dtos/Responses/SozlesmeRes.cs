/*
 * Carries one SozlesmeRes record with a CariId link, a Tutar amount and two enums,
 * SozlesmePeriyodu and SozlesmeDurumu.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class SozlesmeRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid CariId { get; set; }
    public string? CariAdi { get; set; }
    public string Baslik { get; set; } = string.Empty;
    public DateTime BaslangicTarihi { get; set; }
    /// <summary>
    /// BitisTarihi is nullable, so a record can have a start date with no end date.
    /// </summary>
    public DateTime? BitisTarihi { get; set; }
    public decimal Tutar { get; set; }
    public SozlesmePeriyodu Periyot { get; set; }
    public SozlesmeDurumu Durum { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
