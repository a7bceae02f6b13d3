using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Stok;

/// <summary>
/// Tek parti kaydı için konum/raf güncelleme isteği.
/// Miktar doluysa (>0) bölerek konum ayırma uygulanır.
/// </summary>
public class PartiKonumReq
{
    /// <summary>
    /// Target location for the batch, or for the split-off part when Miktar is positive.
    /// </summary>
    public StokKonumu Konum { get; set; }
    /// <summary>
    /// Shelf code at the target location; may be left empty.
    /// </summary>
    public string? RafKodu { get; set; }
    /// <summary>Bölerek ayırma için hareket miktarı. Boş veya <= 0 ise partinin tamamı taşınır.</summary>
    public decimal? Miktar { get; set; }
}
