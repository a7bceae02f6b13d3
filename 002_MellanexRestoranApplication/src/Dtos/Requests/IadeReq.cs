using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// Refund against an existing order, listing only the lines and quantities being refunded.
/// </summary>
public class IadeReq : MellanexDto
{
    public Guid KaynakAdisyonId { get; set; }
    public IList<IadeSatirReq> Satirlar { get; set; } = new List<IadeSatirReq>();
    /// <summary>İade edilen ödemenin geri verileceği ödeme tipi.</summary>
    public Guid OdemeTipiId { get; set; }
    /// <summary>İade edilen ürünlerin stoğa geri alınıp alınmayacağı.</summary>
    public bool StokaGeriAl { get; set; }
    public string Neden { get; set; } = string.Empty;
}
