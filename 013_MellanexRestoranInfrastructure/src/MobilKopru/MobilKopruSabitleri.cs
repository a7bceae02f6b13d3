using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.MobilKopru;

/// <summary>
/// Koprü tüneli için sabit sözleşmeler.
/// </summary>
public static class MobilKopruSabitleri
{
    public const string YetkiBasligi = "Authorization";
    public const string TasiyiciOneki = "Bearer ";
    public const string KurumSoketYolu = "/ws/kurum";
    public const string SinyalCerceveTipi = "sinyal";
    public const string KayitYolu = "/api/kayit";
    public const string KayitYenilemeYolu = "/api/kayit/yenile";
    public const string VekilYolOneki = "/k";
    /// <summary>
    /// Backoff grows by this step per failed attempt and is capped below, e.g. 3, 6, 9 seconds up
    /// to 60.
    /// </summary>
    public const int IlkBeklemeSaniye = 3;
    public const int EnCokBeklemeSaniye = 60;

    /// <summary>
    /// Receive chunk size; larger messages are assembled from several reads up to
    /// EnCokGovdeBaytSayisi.
    /// </summary>
    public const int SoketTamponuBaytSayisi = 32 * 1024;
    public const int IstekZamanAsimiSaniye = 25;
    /// <summary>
    /// A tunnel message longer than 8 MiB (8,388,608 bytes) ends the read loop and drops the
    /// tunnel.
    /// </summary>
    public const int EnCokGovdeBaytSayisi = 8 * 1024 * 1024;

    /// <summary>
    /// Tünelden gelen istekler Local Web API'ye (varsayılan 9923) iletilir;
    /// yerel adres bu anahtarla değiştirilebilir.
    /// </summary>
    public const string YerelAdresAnahtari = "MobilKopru:YerelAdres";
    public const string VarsayilanYerelAdres = "http://127.0.0.1:9923";

    /// <summary>
    /// İstemci Local Web API'de bir taban yol altında barınıyorsa (örn. "/apps/eTablet")
    /// istemci isteği yerele yazarken bu taban yol araya konulur.
    /// </summary>
    public const string TabanYolAnahtari = "TekKapi:TabanYol";

    /// <summary>
    /// Tek Kapı/proxy taban yol konfigürasyonu etkin değilse kalıtımsal
    /// <c>TekKapi:TabanYol</c> yok sayılır.
    /// </summary>
    public const string TekKapiEtkinAnahtari = "TekKapi:Etkin";

    /// <summary>
    /// Only paths under these prefixes are forwarded to the local API; anything else gets 404.
    /// </summary>
    public static readonly string[] IzinliYolOnekleri = ["/api/", "/odata/"];

    public const string DinlemeBasladi = "Mobil kopru tuneli acildi: {Isletme}/{Sube}";
    public const string KayitYenilendi = "Mobil kopru kaydi yenilendi, tunel yeniden kuruluyor";
    public const string DinlemeKoptu = "Mobil kopru tuneli koptu, yeniden denenecek";
    public const string KayitYapilmadi = "Mobil kopru kaydi yok, tunel acilmadi";
}
