namespace Mellanex.Restoran.Application.Dtos.Stok;

/// <summary>Tedarikçi bazlı sipariş önerisi — gruptaki toplam ve öneriler tedarikçiye göre gruplanmış liste.</summary>
public class SiparisOnerisiRes
{
    /// <summary>
    /// Null groups suggestions for items that have no supplier.
    /// </summary>
    public Guid? TedarikciId { get; set; }
    public string? TedarikciAdi { get; set; }
    /// <summary>
    /// Sum of the suggested amounts of the rows in this group.
    /// </summary>
    public decimal ToplamTutar { get; set; }
    public List<StokAnalizSatiriRes> Satirlar { get; set; } = new();
}
