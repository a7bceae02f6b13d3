/*
 * Request for one DemirbasId on a Tarih; Durum defaults to Mevcut and Aktif to true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class DemirbasSayimiReq : MellanexDto
{
    public Guid DemirbasId { get; set; }
    /// <summary>
    /// Tarih has no default, so an unset value stays DateTime.MinValue.
    /// </summary>
    public DateTime Tarih { get; set; }
    public DemirbasSayimDurumu Durum { get; set; } = DemirbasSayimDurumu.Mevcut;
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
