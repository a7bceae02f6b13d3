/*
 * Represents a guest record with first and last names that default to empty strings, optional
 * identity, contact, nationality, address, birth date and notes, and an active flag, exposing its
 * Id through IMellanexIdDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class MisafirRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string Soyad { get; set; } = string.Empty;
    public string? KimlikNo { get; set; }
    public string? Telefon { get; set; }
    public string? Eposta { get; set; }
    public string? Uyruk { get; set; }
    public string? Adres { get; set; }
    public DateTime? DogumTarihi { get; set; }
    public string? Notlar { get; set; }
    public bool Aktif { get; set; }
}
