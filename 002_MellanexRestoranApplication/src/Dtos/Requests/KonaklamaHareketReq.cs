/*
 * Carries a single movement: Tur defaults to KonaklamaHareketTuru.Ekstra, with a Tutar and an
 * Aciklama that is empty rather than null.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KonaklamaHareketReq : MellanexDto
{
    public KonaklamaHareketTuru Tur { get; set; } = KonaklamaHareketTuru.Ekstra;
    public decimal Tutar { get; set; }
    public string Aciklama { get; set; } = string.Empty;
}
