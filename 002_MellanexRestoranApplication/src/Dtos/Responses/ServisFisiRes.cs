/*
 * Carries one ServisFisiRes record as plain properties. Konu defaults to empty, and PersonelId,
 * PersonelAdi and TeslimTarihi are nullable.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class ServisFisiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid CariId { get; set; }
    public string? CariAdi { get; set; }
    public Guid? PersonelId { get; set; }
    public string? PersonelAdi { get; set; }
    public string Konu { get; set; } = string.Empty;
    public string? Ekipman { get; set; }
    public string? ArizaAciklama { get; set; }
    public ServisDurumu Durum { get; set; }
    public DateTime GelisTarihi { get; set; }
    public DateTime? TeslimTarihi { get; set; }
    /// <summary>
    /// Ucret is a non-nullable decimal, so an unset fee reads as 0.
    /// </summary>
    public decimal Ucret { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
