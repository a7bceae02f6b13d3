using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>KDS siparişi için öncelik değiştirme isteği.</summary>
public class KdsOncelikReq : MellanexDto
{
    /// <summary>
    /// Short priority value for a KDS order; only the field's range bounds it here.
    /// </summary>
    public short Oncelik { get; set; }
}
