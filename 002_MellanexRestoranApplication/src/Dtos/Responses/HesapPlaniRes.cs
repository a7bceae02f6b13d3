/*
 * Carries one account-plan record as a MellanexDto with a Guid key through IMellanexIdDto; Kod and
 * Ad start empty rather than null, while UstHesapKodu and Aciklama may be null.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class HesapPlaniRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Kod { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public HesapTuru Tur { get; set; }
    public string? UstHesapKodu { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
