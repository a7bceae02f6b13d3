/*
 * Bundles a menu-sharing payload as sixteen entity lists: categories, products, options, recipes,
 * stock, combos, seating areas, tables, kitchen stations, and lookups such as units, suppliers and
 * payment types.
 */
using Mellanex.Restoran.Domain.Entities;

namespace Mellanex.Restoran.Application.Dtos.Paylasim;

public class MenuPaylasimPaketi
{
    /// <summary>
    /// Every list starts empty, not null, so any section left unfilled can still be iterated or
    /// counted.
    /// </summary>
    public List<UrunKategori> Kategoriler { get; set; } = new();
    public List<Urun> Urunler { get; set; } = new();
    public List<UrunSecenekGrubu> SecenekGruplari { get; set; } = new();
    public List<UrunSecenek> Secenekler { get; set; } = new();
    public List<UrunRecete> Receteler { get; set; } = new();
    public List<StokKalem> StokKalemleri { get; set; } = new();
    public List<KomboBilesen> KomboBilesenleri { get; set; } = new();
    public List<Salon> Salonlar { get; set; } = new();
    public List<Masa> Masalar { get; set; } = new();
    public List<KdsIstasyon> KdsIstasyonlari { get; set; } = new();
    public List<OlcuBirimi> OlcuBirimleri { get; set; } = new();
    public List<Tedarikci> Tedarikciler { get; set; } = new();
    public List<OdemeTipi> OdemeTipleri { get; set; } = new();
    public List<GiderTuru> GiderTurleri { get; set; } = new();
    public List<CariGrup> CariGruplari { get; set; } = new();
    public List<SecenekSablonu> SecenekSablonlari { get; set; } = new();
}
