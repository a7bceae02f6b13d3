using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// Creates an invoice from an order for the given account.
/// </summary>
public class AdisyondanFaturaReq : MellanexDto
{
    /// <summary>Faturalanacak hesap.</summary>
    public Guid AdisyonId { get; set; }

    /// <summary>Fatura kesilecek cari hesap (zorunlu).</summary>
    public Guid CariId { get; set; }
}
