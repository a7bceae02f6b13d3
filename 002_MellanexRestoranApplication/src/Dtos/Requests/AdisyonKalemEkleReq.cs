using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// Adds one product line to an order.
/// </summary>
public class AdisyonKalemEkleReq : MellanexDto
{
    public Guid UrunId { get; set; }
    /// <summary>
    /// Defaults to a quantity of one; decimal so weighed or fractional portions are possible.
    /// </summary>
    public decimal Miktar { get; set; } = 1m;
    public string? MutfakNotu { get; set; }

    /// <summary>Eklemenin tekrar deneme kimliği; gönderilmezse boş kalır.</summary>
    public string? IslemKimligi { get; set; }

    /// <summary>Ürüne atanmış seçenekler arasından müşterinin seçtikleri.</summary>
    public IEnumerable<Guid> SecenekIdleri { get; set; }
}
