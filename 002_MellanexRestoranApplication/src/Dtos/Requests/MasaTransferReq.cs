using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Aktif masa siparişini başka bir masaya taşıma isteği.</summary>
public class MasaTransferReq : MellanexDto
{
    /// <summary>
    /// Target table for the move.
    /// </summary>
    public Guid YeniMasaId { get; set; }
}
