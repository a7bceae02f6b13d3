/*
 * Holds one service record with its Guid key; Fiyat and KdvOrani are decimals starting at zero, Ad
 * starts empty, and Kod and Aciklama may be null.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class HizmetRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public decimal Fiyat { get; set; }
    public decimal KdvOrani { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
}
