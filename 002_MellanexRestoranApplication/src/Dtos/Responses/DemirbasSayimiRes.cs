using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// One stock count entry for a fixed asset, with its counted status.
/// </summary>
public class DemirbasSayimiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }

    public Guid DemirbasId { get; set; }

    // Navigasyon özellik (Demirbas.Ad) tipik DTO'ya girmediği için düz alan olarak
    // dolduruluyor; handler Include ile yükler.
    public string? DemirbasAdi { get; set; }

    public DateTime Tarih { get; set; }

    public DemirbasSayimDurumu Durum { get; set; }

    public string? Aciklama { get; set; }

    public bool Aktif { get; set; }
}
