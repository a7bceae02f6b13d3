/*
 * Holds the configuration keys, fallback address, socket and path values, frame types, size and
 * time limits, log templates and permitted paths for the branch bridge connection.
 */
namespace Mellanex.Restoran.Application.Constants;

/// <summary>Şube köprüsü: merkezin tek giden bağlantısı üzerinden şubeye erişim.</summary>
public static class SubeKoprusuSabitleri
{
    /// <summary>appsettings'te bulunmazsa varsayılan kullanılır.</summary>
    public const string SunucuAdresiAnahtari = "SubeKoprusu:SunucuAdresi";
    public const string EtkinAnahtari = "SubeKoprusu:Etkin";

    public const string VarsayilanSunucu = "https://branch-bridge.example";
    public const string MerkezSoketYolu = "/ws/merkez";

    /// <summary>
    /// Composite format string with one slot: string.Format(SubeYolu, "abc") gives "/i/abc".
    /// </summary>
    public const string SubeYolu = "/i/{0}";

    public const string MerkezLisansBasligi = "X-Merkez-Lisansi";
    public const string IstemciAdi = "sube-koprusu";

    /// <summary>Soket çerçevesi türleri.</summary>
    public const string MesajIstek = "istek";
    public const string MesajYanit = "yanit";

    public const int SoketTamponuBaytSayisi = 65_536;

    /// <summary>
    /// 48 × 1024 × 1024 = 50,331,648 bytes, which is 768 times the 65,536-byte socket buffer.
    /// </summary>
    public const int EnCokGovdeBaytSayisi = 48 * 1024 * 1024;

    /// <summary>
    /// All five values from here down are in seconds.
    /// </summary>
    public const int IstekZamanAsimiSaniye = 110;
    public const int IlkBeklemeSaniye = 5;
    public const int EnCokBeklemeSaniye = 60;
    public const int BeklemeDurumSaniye = 30;
    public const int SessizlikZamanAsimiSaniye = 60;

    /// <summary>
    /// Named placeholders for structured logging; each template takes exactly one argument.
    /// </summary>
    public const string GunlukBaglandi = "Şube köprüsüne bağlanıldı: {Adres}";
    public const string GunlukKoptu = "Şube köprüsü bağlantısı koptu: {Neden}";

    public static readonly IReadOnlyList<string> IzinliYollar =
    [
        "/api/SubeSenkron", "/api/MerkezPaylasim/istek", "/api/MerkezPaylasim/sablonlar",
        "/api/MerkezPaylasim/paket/",
    ];
}
