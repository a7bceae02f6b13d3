namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Öne çıkarılacak kombo ürün önerisi.
/// </summary>
public class KomboOneriRes
{
    /// <summary>
    /// This type carries no base class or Id interface, unlike most other response types here.
    /// </summary>
    public Guid KomboUrunId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public decimal Fiyat { get; set; }
}
