using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// PMS oda panosu satırı: oda + şu anki doluluk durumu + varsa aktif
/// konaklama (misafir, giriş, planlanan çıkış).
/// </summary>
public class OdaRackRes : MellanexDto
{
    /// <summary>
    /// OdaId is always set; the stay fields below stay null when the room has no active stay.
    /// </summary>
    public Guid OdaId { get; set; }

    /// <summary>
    /// KonaklamaId, MisafirAdi, GirisZamani and PlanlananCikis are all null together for an empty
    /// room.
    /// </summary>
    public System.Guid? KonaklamaId { get; set; }
    public string? MisafirAdi { get; set; }
    public DateTime? GirisZamani { get; set; }
    public DateTime? PlanlananCikis { get; set; }

    public string OdaNo { get; set; } = string.Empty;
    public short Kat { get; set; }
    public string? OdaTipiAdi { get; set; }
    public OdaDurumu Durum { get; set; }
}
