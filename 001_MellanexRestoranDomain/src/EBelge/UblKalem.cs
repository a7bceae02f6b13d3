/*
 * One invoice line, written unchanged by UblTrUreteci: Sira becomes the line ID, and KdvOrani also
 * groups the document-level tax subtotals.
 */
namespace Mellanex.Restoran.Domain.EBelge;

public class UblKalem
{
    public int Sira { get; set; }
    public string Ad { get; set; } = string.Empty;
    public decimal Miktar { get; set; }

    /// <summary>UBL birim kodu ("C62" = adet).</summary>
    public string BirimKodu { get; set; } = "C62";

    public decimal BirimFiyat { get; set; }
    public decimal KdvOrani { get; set; }
    public decimal Matrah { get; set; }
    public decimal KdvTutari { get; set; }
    public decimal SatirToplam { get; set; }
}
