/*
 * Carries a long sequence number, the channel, the aggregate type and id the event belongs to, the
 * event type name and the creation time.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Kanal üzerinden yayınlanan tek bir olay mesajı.
/// </summary>
public class OlayMesajiRes : MellanexDto
{
    public long Sira { get; set; }
    public OlayKanal Kanal { get; set; }
    public string AgregaTipi { get; set; } = string.Empty;
    public Guid AgregaId { get; set; }
    public string OlayTipi { get; set; } = string.Empty;

    /// <summary>
    /// Olay payload'ı.
    /// </summary>
    public object? Veri { get; set; }

    public DateTime OlusmaTarihi { get; set; }
}
