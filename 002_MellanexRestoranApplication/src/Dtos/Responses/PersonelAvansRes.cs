/*
 * Represents a staff advance: the staff member, an optional cash register, the date and amount, an
 * AvansDurumu status, a description and an active flag. KasaId is nullable, so an advance can
 * exist without a register.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class PersonelAvansRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid PersonelId { get; set; }
    public string? PersonelAdi { get; set; }
    public Guid? KasaId { get; set; }
    public string? KasaAdi { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    public AvansDurumu Durum { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
