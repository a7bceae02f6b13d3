/*
 * Previews one campaign for an adisyon: its identity, effect type, an applicability flag and the
 * discount amount. Unlike AdisyonRes, it does not derive from MellanexDto.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Adisyona uygulanabilir tek bir kampanyanın önizlemesi.</summary>
public class AdisyonKampanyaRes
{
    public Guid KampanyaId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string Kod { get; set; }
    public KampanyaEtkiTipi EtkiTipi { get; set; }
    public string? Aciklama { get; set; }
    public bool Uygulanabilir { get; set; }
    public decimal IndirimTutari { get; set; }
}
