/*
 * Serves the business profile, starting from the copy stored on disk and refreshing it from the
 * licence server when YenileAsync runs. A successful fetch replaces the in-memory profile, saves
 * it as the new copy, and sets or clears the suspension in LisansDurumServisi. Any failure keeps
 * the last profile but flags it as offline. SubeAnahtariMiAsync answers from local key
 * verification alone.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Lisans;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// İşletme profilini lisans sunucusundan (Bearer lisans anahtarı) alır, son alınanı çevrimdışı kopya olarak
/// kayıt klasöründe saklar. Sunucuya ulaşılamazsa kopya CevrimdisiKopyaMi ile döner; anahtar yoksa istek gitmez.
/// Profildeki askı bilgisi ve sunucunun iptal yanıtı lisans durumuna işlenir.
/// </summary>
public class IsletmeProfilServisi(
    IHttpClientFactory istemciUretici,
    ILisansAnahtarKaynagi anahtarKaynagi,
    LisansDurumServisi lisansDurumu,
    ILogger<IsletmeProfilServisi> gunluk) : IIsletmeProfilKaynagi
{
    private const string KopyaDosyaAdi = "isletme-profili.json";
    private static readonly JsonSerializerOptions JsonSecenekleri = new(JsonSerializerDefaults.Web);
    /// <summary>
    /// Loaded once when the instance is built, so a profile is available before any server call;
    /// null when no readable copy exists.
    /// </summary>
    private IsletmeProfilBilgisi? profil = KopyaOku();

    public IsletmeProfilBilgisi Profil => profil;

    public async Task<IsletmeProfilBilgisi> YenileAsync(CancellationToken jeton)
    {
        var anahtar = anahtarKaynagi.Oku();
        // Without a key the current profile is returned unchanged, offline flag included.
        if (string.IsNullOrWhiteSpace(anahtar)) return profil;
        try
        {
            var istemci = istemciUretici.CreateClient(IsletmeProfilSabitleri.IstemciAdi);
            using var istek = new HttpRequestMessage(HttpMethod.Get, IsletmeProfilSabitleri.ProfilYolu);
            istek.Headers.TryAddWithoutValidation(IsletmeProfilSabitleri.YetkiBasligi, IsletmeProfilSabitleri.TasiyiciOneki + anahtar);
            using var yanit = await istemci.SendAsync(istek, jeton);
            if (!yanit.IsSuccessStatusCode)
            {
                // A failed response counts as revocation only when its body contains the server's
                // cancel phrase; other failures just fall back to the copy.
                if ((await yanit.Content.ReadAsStringAsync(jeton)).Contains(LisansSabitleri.SunucuIptalMesajParcasi, StringComparison.OrdinalIgnoreCase))
                    lisansDurumu.IptalIsaretle();
                return Cevrimdisi();
            }
            var yeni = await yanit.Content.ReadFromJsonAsync<IsletmeProfilBilgisi>(JsonSecenekleri, jeton);
            if (yeni is null) return Cevrimdisi();
            // The online flag is cleared and the sync time set before the copy is written, so the
            // stored copy records the last good sync.
            profil = yeni with { CevrimdisiKopyaMi = false, SonSenkronTarihi = DateTime.Now };
            KopyaYaz(profil);
            if (profil.AskidaMi) lisansDurumu.AskiIsaretle();
            else lisansDurumu.AskiyiTemizle();
            return profil;
        }
        catch (Exception hata) when (hata is HttpRequestException or TaskCanceledException or JsonException && !jeton.IsCancellationRequested)
        {
            // The is-pattern binds tighter than &&, so this handler runs for these three error
            // types only when the caller has not cancelled; a caller's cancellation propagates
            // instead.
            gunluk.LogWarning("İşletme profili alınamadı, yerel kopya kullanılacak: {Neden}", hata.Message);
            return Cevrimdisi();
        }
    }

    /// <summary>Yalnız yerelde doğrulanan v9+ anahtarın türü bilinir; gerisi için null.</summary>
    public Task<bool?> SubeAnahtariMiAsync(string anahtar, CancellationToken jeton)
    {
        var durum = LisansDogrulayici.Dogrula(anahtar.ReplaceLineEndings(string.Empty).Trim());
        // True for a valid branch key, false for a valid key of another type, and null when the
        // key is invalid or carries no type.
        return Task.FromResult(durum.GecerliMi && durum.AnahtardakiTur is { } tur ? tur == KurulumTuru.Sube : (bool?)null);
    }

    /// <summary>
    /// Also stores the flagged profile, so Profil reports offline until the next successful fetch.
    /// </summary>
    private IsletmeProfilBilgisi? Cevrimdisi() => profil = profil is null ? null : profil with { CevrimdisiKopyaMi = true };

    private static IsletmeProfilBilgisi? KopyaOku()
    {
        try
        {
            var metin = LisansIptalKaydi.Oku(KopyaDosyaAdi);
            return metin is null ? null : JsonSerializer.Deserialize<IsletmeProfilBilgisi>(metin, JsonSecenekleri)! with { CevrimdisiKopyaMi = true };
        }
        catch (JsonException) { return null; }
    }

    private static void KopyaYaz(IsletmeProfilBilgisi bilgi) => LisansIptalKaydi.Yaz(JsonSerializer.Serialize(bilgi, JsonSecenekleri), KopyaDosyaAdi);
}
