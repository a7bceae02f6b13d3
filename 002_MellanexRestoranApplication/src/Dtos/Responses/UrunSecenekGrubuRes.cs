/*
 * Response for one option group on an UrunId, with a name, Zorunlu and CokluSecim flags, EnAzSecim
 * and EnCokSecim limits, a Sira and an Aktif flag.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class UrunSecenekGrubuRes : MellanexDto, IMellanexIdDto {
    public Guid Id { get; set; }
    public Guid UrunId { get; set; }
    public string? UrunAdi { get; set; }
    public string Ad { get; set; } = string.Empty;
    public bool Zorunlu { get; set; }
    public bool CokluSecim { get; set; }
    /// <summary>
    /// No check here keeps EnAzSecim at or below EnCokSecim.
    /// </summary>
    public short EnAzSecim { get; set; }
    public short EnCokSecim { get; set; }
    public short Sira { get; set; }
    public bool Aktif { get; set; }
}
