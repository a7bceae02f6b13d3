/*
 * Ties a PersonelId to an AracTipi defaulting to Motosiklet, an optional PlakaNo, an
 * EnCokEszamanliPaket of 3 and Aktif true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KuryeReq : MellanexDto
{
    public Guid PersonelId { get; set; }
    public KuryeAracTipi AracTipi { get; set; } = KuryeAracTipi.Motosiklet;
    public string? PlakaNo { get; set; }
    public short EnCokEszamanliPaket { get; set; } = 3;
    public bool Aktif { get; set; } = true;
}
