/*
 * Reports the installed version against the latest published version and starts an application
 * update when one is allowed. DurumAsync reads the license key, gets the remote version record
 * through OnbellekliSonSurumAsync, and classifies the difference with SurumSurumleyici. The remote
 * record sits in a shared memory-cache entry, filled under a static lock by asking the update
 * server first and the Boss server second. GuncellemeyiBaslatAsync forces a fresh status read,
 * rejects paid upgrades, and hands version, download address and hash to the update manager.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Sürüm durumu ve uygulama güncellemesi. Son sürüm bilgisi önce
/// güncelleme sunucusundan, oradan yanıt gelmezse Boss sunucusundan
/// alınır ve makinedeki sürümle karşılaştırılır.
/// </summary>
public class SurumServisi : ISurumServisi
{
    // Sunucuya bir kerede tek sorgu gider; aynı anda düşen istekler
    // kilidin arkasında bekler, biri doldururken ötekiler doldurulmuş
    // kaydı okur. Başarılı yanıt 60 dakika, alınamayan yanıt 10 dakika
    // saklanır.
    private static readonly SemaphoreSlim SorguKilidi = new(1, 1);

    private readonly IHttpClientFactory istemciUreteci;
    private readonly ILisansAnahtarKaynagi lisansAnahtarKaynagi;
    private readonly IGuncellemeYoneticisi guncellemeYoneticisi;
    private readonly IMemoryCache onbellek;

    public SurumServisi(IHttpClientFactory istemciUreteci, ILisansAnahtarKaynagi lisansAnahtarKaynagi,
        IGuncellemeYoneticisi guncellemeYoneticisi, IMemoryCache onbellek)
    {
        this.istemciUreteci = istemciUreteci;
        this.lisansAnahtarKaynagi = lisansAnahtarKaynagi;
        this.guncellemeYoneticisi = guncellemeYoneticisi;
        this.onbellek = onbellek;
    }

    /// <summary>
    /// Returns Conflict when an update is already running, and again if Baslat itself refuses,
    /// since another caller can start one between the two checks.
    /// </summary>
    public async Task<MellanexResultDto<GuncellemeDurumRes>> GuncellemeyiBaslatAsync()
    {
        var status = new MellanexResultDto<GuncellemeDurumRes>();
        if (guncellemeYoneticisi.SuruyorMu)
            return status.Set(HttpStatusCode.Conflict, "Güncelleme zaten sürüyor.");

        // Passing true bypasses the cache so the install uses current data, though the fresh
        // result is still written back to the cache.
        var surum = (await DurumAsync(true)).Result;
        // A null Result covers the path where DurumAsync never assigns one, such as an unreachable
        // server; with no license key GuncellemeVarMi stays false, so that also ends here.
        if (surum is null || !surum.GuncellemeVarMi || string.IsNullOrWhiteSpace(surum.IndirmeAdresi))
            return status.Set(HttpStatusCode.BadRequest, "Yüklenecek yeni sürüm bulunamadı.");

        // Ücretli sürüm yükseltmesi örtük kurulumla yapılamaz.
        if (surum.UcretliYukseltmeMi)
            return status.Set(HttpStatusCode.PaymentRequired,
                "Bu bir ücretli sürüm yükseltmesidir ve kendiliğinden kurulmaz. Yükseltme için bayinizle görüşün.");

        // A missing hash is passed on as an empty string rather than null.
        if (!guncellemeYoneticisi.Baslat(surum.SonSurum, surum.IndirmeAdresi, surum.DosyaHash ?? string.Empty))
            return status.Set(HttpStatusCode.Conflict, "Güncelleme zaten sürüyor.");

        // The reply reports the manager's state right after starting, with a fixed explanatory
        // text.
        status.Result = guncellemeYoneticisi.Durum();
        status.Result.Aciklama = "Güncelleme kuruluyor. Sunucu birkaç dakika içinde yeniden başlayacak, ekranlar kendiliğinden bağlanır.";
        return status;
    }

    public MellanexResultDto<GuncellemeDurumRes> GuncellemeDurumu()
    {
        return new MellanexResultDto<GuncellemeDurumRes> { Result = guncellemeYoneticisi.Durum() };
    }

    /// <summary>
    /// JSON shape read from either version server; missing string fields default to empty, except
    /// Notlar.
    /// </summary>
    private sealed class UzakSurum
    {
        public long DosyaBoyutu { get; set; }
        public string Notlar { get; set; }
        public bool ZorunluMu { get; set; }
        public DateTime YayinTarihi { get; set; }
        public string SurumNo { get; set; } = string.Empty;
        public string IndirmeAdresi { get; set; } = string.Empty;
        public string DosyaHash { get; set; } = string.Empty;
    }

    public Task<MellanexResultDto<SurumDurumRes>> DurumAsync() => DurumAsync(false);

    /// <param name="tazele">
    /// true ise önbellek atlanır ve son sürüm bilgisi sunucudan taze okunur.
    /// </param>
    private async Task<MellanexResultDto<SurumDurumRes>> DurumAsync(bool tazele)
    {
        var status = new MellanexResultDto<SurumDurumRes>();
        // The installed version is the literal on this line; every comparison below uses it.
        string mevcutSurum = "1.20.3";
        string lisansAnahtari = lisansAnahtarKaynagi.Oku();
        // Without a license key no server is asked, and only the installed version is returned.
        if (string.IsNullOrWhiteSpace(lisansAnahtari))
        {
            status.Result = new SurumDurumRes { MevcutSurum = mevcutSurum };
            return status;
        }

        UzakSurum son = await OnbellekliSonSurumAsync(lisansAnahtari, tazele);
        if (son is null)
            return status.Set(HttpStatusCode.BadGateway, "Surum sunucusuna ulasilamadi.");

        // Guncel means no update; any other kind sets GuncellemeVarMi, and only UcretliYukseltme
        // sets UcretliYukseltmeMi.
        var tur = SurumSurumleyici.YukseltmeTuru(mevcutSurum, son.SurumNo);
        status.Result = new SurumDurumRes
        {
            MevcutSurum = mevcutSurum,
            SonSurum = son.SurumNo,
            Notlar = son.Notlar,
            ZorunluMu = son.ZorunluMu,
            YayinTarihi = son.YayinTarihi,
            DosyaBoyutu = son.DosyaBoyutu,
            IndirmeAdresi = son.IndirmeAdresi,
            DosyaHash = son.DosyaHash,
            GuncellemeVarMi = tur != SurumYukseltmeTuru.Guncel,
            YukseltmeTuru = tur,
            UcretliYukseltmeMi = tur == SurumYukseltmeTuru.UcretliYukseltme,
        };
        return status;
    }

    private async Task<UzakSurum> OnbellekliSonSurumAsync(string lisansAnahtari, bool tazele)
    {
        // Fast path without the lock; a cached null also counts as a hit, so after a failed fetch
        // callers get BadGateway with no network call until that entry expires.
        if (!tazele && onbellek.TryGetValue("surum.son", out UzakSurum onbellekli))
            return onbellekli;

        await SorguKilidi.WaitAsync();
        try
        {
            // Second check after waiting: a caller queued behind the one that just filled the
            // entry returns that entry instead of sending another request.
            if (!tazele && onbellek.TryGetValue("surum.son", out onbellekli))
                return onbellekli;

            UzakSurum taze = await SonSurumuGetirAsync(lisansAnahtari);
            // Example: success at minute 0 is served until minute 60; a failure at minute 0 blocks
            // new attempts until minute 10.
            TimeSpan omur = taze is null
                ? TimeSpan.FromMinutes(10)
                : TimeSpan.FromMinutes(60);
            // Null is stored too, which is how a failure is remembered for its shorter lifetime.
            onbellek.Set("surum.son", taze, omur);
            return taze;
        }
        finally { SorguKilidi.Release(); }
    }

    private async Task<UzakSurum> SonSurumuGetirAsync(string lisansAnahtari)
    {
        // The Boss server is asked only when the update server gives no usable record.
        UzakSurum dagitim = await SonSurumuGetirAsync(lisansAnahtari, "https://update.example/api/guncelleme/sunucu/son");
        if (dagitim is not null)
            return dagitim;

        return await SonSurumuGetirAsync(lisansAnahtari, "https://boss.example/api/surum/son");
    }

    /// <summary>
    /// Returns null on a non-success status and on any exception, including the timeout, so callers
    /// see one failure value.
    /// </summary>
    private async Task<UzakSurum> SonSurumuGetirAsync(string lisansAnahtari, string adres)
    {
        HttpClient istemci = istemciUreteci.CreateClient("SurumServisi");
        // Four seconds per server, so one status read with both servers down waits about eight
        // seconds.
        istemci.Timeout = TimeSpan.FromSeconds(4);

        var istek = new HttpRequestMessage(HttpMethod.Get, adres);
        // The license key is sent as a bearer token.
        istek.Headers.TryAddWithoutValidation("Authorization", $"Bearer {lisansAnahtari}");

        try
        {
            HttpResponseMessage yanit = await istemci.SendAsync(istek);
            if (!yanit.IsSuccessStatusCode)
                return null;

            return await yanit.Content.ReadFromJsonAsync<UzakSurum>();
        }
        catch (Exception)
        {
            return null;
        }
    }
}
