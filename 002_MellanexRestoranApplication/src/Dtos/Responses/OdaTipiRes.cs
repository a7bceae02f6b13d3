/*
 * Describes a room type with a name, optional code, guest capacity and bed count, a default
 * nightly price held as decimal, an optional colour code and description, and an active flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Oda tipi — oda kataloğunda gruplama.</summary>
public class OdaTipiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public short Kapasite { get; set; }
    public short YatakSayisi { get; set; }
    public decimal VarsayilanGecelikFiyat { get; set; }
    public string? RenkKodu { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
