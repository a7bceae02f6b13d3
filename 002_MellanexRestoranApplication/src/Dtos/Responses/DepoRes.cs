/*
 * Minimal record with an Id, a required Ad, optional Kod, Adres and Aciklama strings, and an Aktif
 * flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class DepoRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public string Ad { get; set; } = string.Empty;

    public string? Kod { get; set; }

    public string? Adres { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
