/*
 * Gathers the values the sync code shares: a request header and endpoint path, setting keys, row
 * and payload limits, timing intervals, the event channels, log and error texts, and the set of
 * excluded tables. Strings and numbers are const, while the TimeSpan, list and set fields are
 * static readonly because those types cannot be compile-time constants.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Constants;

public static class SenkronSabitleri
{
    public const string LisansBasligi = "X-Sube-Lisansi";
    public const string UcYolu = "/api/SubeSenkron";
    /// <summary>
    /// The setting keys are lowercase and dot-separated; MerkezAdresiAyari shares the "devralma."
    /// prefix with keys in PaylasimSabitleri.
    /// </summary>
    public const string MerkezAdresiAyari = "devralma.merkez-adresi";
    public const string GonderimDamgalariAyari = "senkron.gonderim-damgalari";
    public const string CekmeDamgasiAyari = "senkron.cekme-damgasi";
    public const string BekleyenKayitlarAyari = "senkron.bekleyen-kayitlar";
    /// <summary>
    /// This is a char, not a string, so it can be passed directly to string.Split(char).
    /// </summary>
    public const char KayitAyraci = '/';
    public const string SubeIdKolonu = "SubeId";
    public const string IdKolonu = "Id";
    public const int TabloBasinaEnCokSatir = 1000;
    /// <summary>
    /// Evaluates to 6 * 1024 * 1024 = 6,291,456 characters.
    /// </summary>
    public const int PaketEnCokKarakter = 6 * 1024 * 1024;
    public const int IstemciZamanAsimiSn = 120;
    /// <summary>
    /// Aralik is 5 minutes and TetikGecikmesi 2 seconds, OturmaSuresi below is 15 seconds and
    /// HataSonrasiBekleme 2 minutes. All are set once at type initialization.
    /// </summary>
    public static readonly TimeSpan Aralik = TimeSpan.FromMinutes(5);
    public static readonly TimeSpan TetikGecikmesi = TimeSpan.FromSeconds(2);
    public const string OlayTipi = "SubeVerisiEsitlendi";
    public const string GizliSayfalarAyari = "sube.gizli-sayfalar";
    public const string KurulumKimligiAyari = "senkron.kurulum-kimligi";
    public const string SubeKurulumKimligiOneki = "senkron.kurulum.";
    public const string AgregaTipi = "Sube";
    /// <summary>
    /// Built from a collection expression and exposed as IReadOnlyList, holding Tanim, Pos and Kasa
    /// in that order.
    /// </summary>
    public static readonly IReadOnlyList<OlayKanal> YayinKanallari =
    [
        OlayKanal.Tanim, OlayKanal.Pos, OlayKanal.Kasa
    ];

    public static readonly TimeSpan OturmaSuresi = TimeSpan.FromSeconds(15);
    public const int ArdArdaEnCokTur = 20;
    /// <summary>
    /// The Gunluk texts use named placeholders for message-template logging, while MerkezHatasi
    /// uses numbered {0} and {1} for string.Format.
    /// </summary>
    public const string GunlukMerkezdeUygulandi =
        "Şube eşitlemesi uygulandı: {Sube}, {Uygulanan} satır yazıldı, {Atlanan} satır atlandı";
    public const string GunlukSubedenGonderildi =
        "Merkeze eşitleme gönderildi: {Tablo} tablo, merkezde {Uygulanan} satır yazıldı, merkezden {Gelen} tablo geldi";
    public const string GunlukHata = "Merkezle eşitleme başarısız: {Neden}";
    public const string GunlukAtlananSatirlar =
        "Eşitlemede benzersizlik çakışması nedeniyle yazılamayan satırlar ({Kaynak}): {Satirlar}";
    public const string MerkezAdi = "merkez";
    public const string MerkezHatasi = "Merkez eşitlemeyi kabul etmedi ({0}): {1}";
    public const string BosYanit = "Merkezden boş yanıt geldi.";
    public static readonly TimeSpan HataSonrasiBekleme = TimeSpan.FromMinutes(2);
    /// <summary>
    /// Lookup is ordinal and so case-sensitive: "Customers" is excluded but "customers" would not
    /// be. The set holds the EF Core migrations history table, seven ASP.NET Core Identity tables
    /// and three others.
    /// </summary>
    public static readonly IReadOnlySet<string> HaricTablolar = new HashSet<string>(StringComparer.Ordinal)
    {
        "__EFMigrationsHistory",
        "AspNetUsers",
        "AspNetRoles",
        "AspNetUserRoles",
        "AspNetUserClaims",
        "AspNetRoleClaims",
        "AspNetUserLogins",
        "AspNetUserTokens",
        "UcUrunYetkileri",
        "UcUrunGarantiKapsam",
        "Customers"
    };
}
