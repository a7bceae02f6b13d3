/*
 * Simple record keyed by Id with a required Ad, optional Kod and Aciklama strings, and an Aktif
 * flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class CariGrupRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public string Ad { get; set; } = string.Empty;

    public string? Kod { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
