/*
 * Holds the values for syncing the branch list: the request path, messages, retry and refresh
 * intervals, and log templates.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class SubeListesiSabitleri
{
    /// <summary>
    /// Starts with '/', so it can be appended to a base address that has no trailing slash.
    /// </summary>
    public const string Yol = "/api/isletme/subeler";
    public const string YazmaYasagiMesaji = "Şubeler bayi veya MELLANEX panelinden eklenir.";
    public const string SenkronUlasilamadiMesaji = "Şube listesi lisans sunucusundan alınamadı.";
    public const string IzinYokMesaji = "Bu lisansta şube yönetimi izni yok.";
    /// <summary>
    /// Unlike the TimeSpan fields in SenkronSabitleri, these intervals are plain ints, so their
    /// unit is carried only by the name and a caller must use the matching TimeSpan.From method.
    /// </summary>
    public const int TazelemeAraligiSaat = 12;
    public const int IlkBeklemeSaniyesi = 15;
    public const int BasarisizYenidenDenemeDakika = 5;

    /// <summary>
    /// Named placeholders make these message templates for logging; string.Format would throw on
    /// them.
    /// </summary>
    public const string GunlukSenkronlandi =
        "Şube listesi senkronlandı: {Eklenen} eklendi, {PasifeAlinan} pasife alındı, {Guncellenen} güncellendi";
    public const string GunlukAlinamadi = "Şube listesi alınamadı: {Neden}";
    public const string GunlukSubeEklenemedi = "Şube eklenemedi ({SubeAdi}): {Neden}";
}
