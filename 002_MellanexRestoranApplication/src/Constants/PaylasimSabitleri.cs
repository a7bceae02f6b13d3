/*
 * Holds names, setting keys, event and aggregate types, content labels and stage texts for sharing
 * between branches and the centre.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class PaylasimSabitleri
{
    public const string VarsayilanSablonAdi = "Merkezi Menü";
    /// <summary>
    /// IstekAgregaTipi and IstekDegistiOlayi are plain strings, separate from OlayTipleri, so their
    /// values must stay distinct from every event name there.
    /// </summary>
    public const string IstekAgregaTipi = "PaylasimIstegi";
    public const string IstekDegistiOlayi = "PaylasimIstegiDegisti";

    public const string VarsayilanSablonKimligi = "merkezi";
    public const string IcerikMenu = "Kategori ve ürünler";
    public const string IcerikSecenekler = "Seçenekler";
    public const string IcerikReceteler = "Reçeteler";
    public const string IcerikKombolar = "Menü (kombo) içerikleri";
    public const string IcerikMekan = "Salon ve masalar";
    /// <summary>
    /// The "devralma." prefix is shared with SenkronSabitleri.MerkezAdresiAyari; these setting keys
    /// are lowercase and dot-separated, unlike the colon-separated configuration keys elsewhere.
    /// </summary>
    public const string BaglantiTuruAyari = "devralma.baglanti-turu";
    public const string GirilenAdresAyari = "devralma.girilen-adres";

    /// <summary>
    /// Stage texts are display sentences, not identifiers.
    /// </summary>
    public const string AsamaBekliyor = "Merkez onayı bekleniyor";
    public const string AsamaReddedildi = "Merkez isteği reddetti";
    public const string AsamaTamamlandi = "Tamamlandı";
}
