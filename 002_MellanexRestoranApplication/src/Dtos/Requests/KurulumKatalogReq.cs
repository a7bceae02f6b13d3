/*
 * Groups a KategoriAdi with a list of Ad-and-Fiyat items; the list starts empty rather than null.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KurulumKatalogReq
{
    public string KategoriAdi { get; set; } = string.Empty;
    public List<KurulumUrunReq> Urunler { get; set; } = new();
}

public class KurulumUrunReq
{
    public string Ad { get; set; } = string.Empty;
    public decimal Fiyat { get; set; }
}
