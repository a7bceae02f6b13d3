/*
 * Represents one table reservation: the table and salon it refers to, an optional customer account
 * id, contact details, the booked time, optional waiting minutes, party size, a
 * MasaRezervasyonDurumu status, the staff name and a creation time. MasaId is required while the
 * table number and salon name are nullable display fields.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class MasaRezervasyonRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid MasaId { get; set; }
    public string? MasaNo { get; set; }
    public string? SalonAdi { get; set; }
    public Guid? CariId { get; set; }
    public string? MusteriAdi { get; set; }
    public string? Telefon { get; set; }
    public DateTime RezervasyonSaati { get; set; }
    public int? BeklemeDakika { get; set; }
    public short KisiSayisi { get; set; }
    public string? Not { get; set; }
    public MasaRezervasyonDurumu Durum { get; set; }
    public string? PersonelAdi { get; set; }
    public DateTime OlusturmaTarihi { get; set; }
}
