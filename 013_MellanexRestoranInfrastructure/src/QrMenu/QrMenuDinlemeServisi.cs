/*
 * Keeps one WebSocket listener for each eligible QR menu setting and turns the server's signals
 * into local actions. ExecuteAsync loads the setting ids and runs one AyariDinleAsync loop per id.
 * Those loops share a token tied to both host shutdown and the registration notifier, so a
 * registration change cancels them all and the id list is reloaded. Each listener connects,
 * replays the signals it missed since SonSinyalSirasi, then handles live frames. Every signal is
 * applied in its own DI scope and is skipped unless its Sira is above the stored sequence.
 */
using System.Collections.Concurrent;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;

namespace Mellanex.Restoran.Infrastructure.QrMenu;

/// <summary>
/// QR menü ayarı olan her kaydın sunucu kanalını dinleyen arka plan servisi. Bağlanınca
/// kaçırılan sinyalleri önce çeker, ardından kanaldan gelen sinyalleri uygular. Kanal
/// koptuğunda artan beklemeyle yeniden bağlanır.
/// </summary>
public class QrMenuDinlemeServisi : BackgroundService
{
    /// <summary>
    /// camelCase plus case-insensitive matching lets the server's JSON property names bind to
    /// QrSinyalMesaji whatever their casing.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSecenekleri = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true
    };

    private const string YetkiBasligi = "Authorization";
    /// <summary>
    /// The quotes belong to the marker: any frame whose raw text contains the quoted word is
    /// dropped as a heartbeat before JSON parsing.
    /// </summary>
    private const string NabizIsareti = "\"Nabiz\"";
    private const string YenidenGonderSinyali = "MenuYenidenGonderilsin";
    private const string YayindanKaldirildiSinyali = "MenuYayindanKaldirildi";
    private const string SiparisGeldiSinyali = "SiparisGeldi";
    private const string GarsonCagrisiSinyali = "GarsonCagrisi";
    private const string HesapIstendiSinyali = "HesapIstendi";
    /// <summary>
    /// SoketAdresi uses these two to choose wss for https addresses and ws for anything else.
    /// </summary>
    private const string GuvenliSema = "https://";
    private const string SemaAyiraci = "://";
    /// <summary>
    /// Size in bytes of the receive buffer, which is reused across reads on one socket.
    /// </summary>
    private const int TamponBoyutu = 4096;
    /// <summary>
    /// Caps the retry counter: at 6, BeklemeAsync computes 2*2^5 = 64 seconds, which is then
    /// clamped to 60.
    /// </summary>
    private const int EnCokDeneme = 6;

    private readonly IServiceScopeFactory _kapsamUreteci;
    private readonly ILisansModulDenetleyici _lisansModulDenetleyici;
    private readonly IQrKayitBildirici _kayitBildirici;
    private readonly ILogger<QrMenuDinlemeServisi> _gunluk;

    public QrMenuDinlemeServisi(IServiceScopeFactory kapsamUreteci, ILisansModulDenetleyici lisansModulDenetleyici, IQrKayitBildirici kayitBildirici, ILogger<QrMenuDinlemeServisi> gunluk)
    {
        _kapsamUreteci = kapsamUreteci;
        _lisansModulDenetleyici = lisansModulDenetleyici;
        _kayitBildirici = kayitBildirici;
        _gunluk = gunluk;
    }

    protected override async Task ExecuteAsync(CancellationToken durdurmaIsareti)
    {
        // Each pass reloads the ids, so settings added or removed since the last pass are picked
        // up.
        while (!durdurmaIsareti.IsCancellationRequested)
        {
            var ayarIdleri = await AyarIdleriniGetirAsync(durdurmaIsareti);

            // Cancels when the host stops or when _kayitBildirici.Jeton fires; it is disposed at
            // the end of each pass.
            using var kayitJetonu = CancellationTokenSource.CreateLinkedTokenSource(durdurmaIsareti, _kayitBildirici.Jeton);

            try
            {
                await TumunuDinleAsync(ayarIdleri, kayitJetonu.Token);
            }
            catch (OperationCanceledException) when (durdurmaIsareti.IsCancellationRequested)
            {
                // Only host shutdown leaves the loop; a cancellation from the notifier alone falls
                // to the next catch and starts a new pass.
                break;
            }
            catch (OperationCanceledException)
            {
                _gunluk.LogInformation("QR menü kaydı yenilendi, dinleme kanalı yeniden kuruluyor");
            }
        }
    }

    private Task TumunuDinleAsync(List<Guid> ayarIdleri, CancellationToken jeton)
    {
        if (ayarIdleri.Count == 0)
        {
            // With no ids (module closed, nothing configured, or a failed read), it idles 60
            // seconds before reloading; the notifier token ends the wait early.
            return Task.Delay(TimeSpan.FromSeconds(60), jeton);
        }

        // Completes only when every listener has ended, and each listener loops until the token is
        // cancelled.
        return Task.WhenAll(ayarIdleri.Select(id => AyariDinleAsync(id, jeton)));
    }

    private async Task AyariDinleAsync(Guid ayarId, CancellationToken jeton)
    {
        // The callback passed to DinleAsync resets this after a successful connect, so the backoff
        // grows only across back-to-back failures; after a live socket drops, the next wait is 2
        // seconds.
        var deneme = 0;

        while (!jeton.IsCancellationRequested)
        {
            try
            {
                // The setting is re-read on every attempt, so a changed key or address takes
                // effect on reconnect; a null result skips connecting and just waits.
                var ayar = await AyarGetirAsync(ayarId, jeton);

                if (ayar != null)
                {
                    await DinleAsync(ayar, () => deneme = 0, jeton);
                }
            }
            catch (Exception ex) when (ex is not OperationCanceledException || !jeton.IsCancellationRequested)
            {
                // The filter lets cancellation through only when jeton itself is cancelled; the 45
                // second receive timeout also throws OperationCanceledException, which lands here
                // and is retried like any drop.
                _gunluk.LogWarning(ex, "QR menü dinleme kanalı koptu, yeniden denenecek");
            }

            // Also incremented after a clean close or a missing setting, so those cases wait too.
            deneme = Math.Min(deneme + 1, EnCokDeneme);
            await BeklemeAsync(deneme, jeton);
        }
    }

    private async Task DinleAsync(QrMenuAyar ayar, Action baglandi, CancellationToken durdurmaIsareti)
    {
        using var soket = new ClientWebSocket();
        // The secret key is sent as a bearer token in the handshake header.
        soket.Options.SetRequestHeader(YetkiBasligi, "Bearer " + ayar.GizliAnahtar);

        await soket.ConnectAsync(new Uri(SoketAdresi(ayar)), durdurmaIsareti);
        // Called only after ConnectAsync succeeds.
        baglandi();

        _gunluk.LogInformation("QR menu dinleme kanali acildi: {IsletmeSlug}/{SubeSlug}", ayar.IsletmeSlug, ayar.SubeSlug);

        // Replay runs before the first receive, so signals sent while disconnected are applied in
        // the order the client returns them.
        await KacirilanlariIsleAsync(ayar, durdurmaIsareti);

        var tampon = new byte[TamponBoyutu];

        while (soket.State == WebSocketState.Open && !durdurmaIsareti.IsCancellationRequested)
        {
            // A fresh timeout per read: if no frame, heartbeats included, arrives within 45
            // seconds, ReceiveAsync is cancelled and the listener reconnects.
            using var zamanAsimi = CancellationTokenSource.CreateLinkedTokenSource(durdurmaIsareti);
            zamanAsimi.CancelAfter(TimeSpan.FromSeconds(45));

            var sonuc = await soket.ReceiveAsync(tampon, zamanAsimi.Token);

            if (sonuc.MessageType == WebSocketMessageType.Close)
            {
                // A close frame ends normally; the caller still counts an attempt and waits before
                // reconnecting.
                return;
            }

            // Only the sonuc.Count bytes of this read are decoded, since the buffer may still hold
            // older data beyond them.
            await MesajIsleAsync(Encoding.UTF8.GetString(tampon, 0, sonuc.Count), durdurmaIsareti);
        }
    }

    private async Task MesajIsleAsync(string govde, CancellationToken durdurmaIsareti)
    {
        if (govde.Contains(NabizIsareti, StringComparison.Ordinal))
        {
            return;
        }

        var sinyal = Coz(govde);

        if (sinyal == null)
        {
            return;
        }

        await SinyaliUygulaAsync(sinyal, durdurmaIsareti);
    }

    /// <summary>
    /// Malformed JSON yields null and the frame is ignored.
    /// </summary>
    private static QrSinyalMesaji? Coz(string govde)
    {
        try
        {
            return JsonSerializer.Deserialize<QrSinyalMesaji>(govde, JsonSecenekleri);
        }
        catch (JsonException)
        {
            return null;
        }
    }

    /// <summary>
    /// The client gets its own scope here, while each fetched signal opens another scope in
    /// SinyaliUygulaAsync.
    /// </summary>
    private async Task KacirilanlariIsleAsync(QrMenuAyar ayar, CancellationToken durdurmaIsareti)
    {
        using var kapsam = _kapsamUreteci.CreateScope();

        var istemci = kapsam.ServiceProvider.GetRequiredService<IQrMenuSunucuIstemcisi>();
        var sinyaller = await istemci.OlaylariGetirAsync(ayar.SunucuAdresi, ayar.GizliAnahtar, ayar.SonSinyalSirasi, durdurmaIsareti);

        foreach (var sinyal in sinyaller)
        {
            await SinyaliUygulaAsync(sinyal, durdurmaIsareti);
        }
    }

    /// <summary>
    /// The setting is found by the signal's business and branch slugs, not by the listener's id;
    /// TumSubeleriGoster and IgnoreQueryFilters widen the query, and soft deletion is checked by
    /// hand.
    /// </summary>
    private async Task SinyaliUygulaAsync(QrSinyalMesaji sinyal, CancellationToken durdurmaIsareti)
    {
        using var kapsam = _kapsamUreteci.CreateScope();

        var context = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
        context.TumSubeleriGoster = true;

        var kayitlilar = await context.QrMenuAyarlari.IgnoreQueryFilters()
            .Where(w => w.IsletmeSlug == sinyal.IsletmeSlug && w.SubeSlug == sinyal.SubeSlug && !w.RowIsDeleted)
            .ToListAsync(durdurmaIsareti);

        // A null result drops the signal without touching any stored sequence.
        var ayar = QrKayitSecici.Sec(kayitlilar);

        if (ayar == null)
        {
            return;
        }

        // Replayed and live copies of the same signal, or older ones, stop here.
        if (sinyal.Sira <= ayar.SonSinyalSirasi)
        {
            return;
        }

        // Separate ifs compare against distinct constants, so at most one handler runs; unknown
        // types run none but still advance the sequence.
        if (sinyal.Tip == YenidenGonderSinyali)
        {
            await MenuyuGonderAsync(kapsam.ServiceProvider, ayar.SubeId);
        }

        if (sinyal.Tip == YayindanKaldirildiSinyali)
        {
            await YayindanKaldirildiIsaretleAsync(context, ayar, sinyal.KaynakId, durdurmaIsareti);
        }

        if (sinyal.Tip == SiparisGeldiSinyali)
        {
            await SiparisleriCekAsync(kapsam.ServiceProvider, ayar.SubeId, durdurmaIsareti);
        }

        if (sinyal.Tip == GarsonCagrisiSinyali || sinyal.Tip == HesapIstendiSinyali)
        {
            await CagriyiBildirAsync(kapsam.ServiceProvider, ayar, sinyal, durdurmaIsareti);
        }

        // Set only after the handlers return; if one throws, SaveChanges is skipped and the next
        // replay request starts from the older value.
        ayar.SonSinyalSirasi = sinyal.Sira;

        // One save persists the sequence together with any YayindaMi change made on the same
        // context.
        await context.SaveChangesAsync(durdurmaIsareti);
    }

    private static async Task YayindanKaldirildiIsaretleAsync(RestoranDbContext context, QrMenuAyar ayar, string? kaynakId, CancellationToken durdurmaIsareti)
    {
        // KaynakId is parsed as a UrunModulu name or number; null or unparseable text falls back
        // to Restoran.
        var modul = Enum.TryParse<UrunModulu>(kaynakId, out var ayrisanModul) ? ayrisanModul : UrunModulu.Restoran;

        // Targets this branch's setting for that module, which may differ from the matched
        // setting; the caller saves the change.
        var kayit = await context.QrMenuAyarlari.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.SubeId == ayar.SubeId && w.Modul == modul && !w.RowIsDeleted, durdurmaIsareti);

        if (kayit != null)
        {
            kayit.YayindaMi = false;
        }
    }

    private static async Task CagriyiBildirAsync(IServiceProvider saglayici, QrMenuAyar ayar, QrSinyalMesaji sinyal, CancellationToken durdurmaIsareti)
    {
        // Brace-wrapped keys are placeholders for the message sender to fill.
        var degerler = new Dictionary<string, string>
        {
            ["{masa}"] = MasaCoz(sinyal.KaynakId),
            ["{not}"] = NotCoz(sinyal.KaynakId),
            ["{isletme}"] = ayar.IsletmeSlug
        };

        await saglayici.GetRequiredService<ISkAnlikMesajGonderici>().GonderAsync(ayar.SubeId, sinyal.Tip, degerler, durdurmaIsareti);
    }

    /// <summary>
    /// Returns everything after the first "not=" (case-insensitive), trimmed, to the end of the
    /// string: "masa=5 not=su getir" gives "su getir".
    /// </summary>
    private static string NotCoz(string? kaynak)
    {
        if (string.IsNullOrWhiteSpace(kaynak))
        {
            return string.Empty;
        }

        const string etiket = "not=";
        var indis = kaynak.IndexOf(etiket, StringComparison.OrdinalIgnoreCase);

        return indis >= 0 ? kaynak[(indis + etiket.Length)..].Trim() : string.Empty;
    }

    /// <summary>
    /// Takes the first space-separated token starting with "masa=" that has a non-empty value:
    /// "masa=5 not=x" gives "Masa 5", while "masa= not=x" gives "Bir masa".
    /// </summary>
    private static string MasaCoz(string? kaynak)
    {
        if (string.IsNullOrWhiteSpace(kaynak))
        {
            return "Bir masa";
        }

        const string no = "masa=";
        foreach (var parca in kaynak.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (parca.StartsWith(no, StringComparison.OrdinalIgnoreCase))
            {
                var n = parca[no.Length..].Trim();
                if (n.Length > 0)
                {
                    return "Masa " + n;
                }
            }
        }

        return "Bir masa";
    }

    private async Task SiparisleriCekAsync(IServiceProvider saglayici, Guid subeId, CancellationToken durdurmaIsareti)
    {
        var aktif = saglayici.GetRequiredService<IAktifSubeSaglayici>();
        // Sets the scope's active branch before the order service runs; the fourth argument is the
        // inverse of SubeOzelMenuMuAsync for this branch.
        aktif.Ayarla(subeId, false, false, !await aktif.SubeOzelMenuMuAsync(subeId));

        try
        {
            await saglayici.GetRequiredService<IQrSiparisServisi>().SunucudanCekAsync(durdurmaIsareti);
        }
        catch (Exception ex)
        {
            // Swallowed here, so the signal's sequence is still saved even when fetching orders
            // fails.
            _gunluk.LogWarning(ex, "QR siparişleri sunucudan çekilemedi");
        }
    }

    private async Task MenuyuGonderAsync(IServiceProvider saglayici, Guid subeId)
    {
        var aktif = saglayici.GetRequiredService<IAktifSubeSaglayici>();
        aktif.Ayarla(subeId, false, false, !await aktif.SubeOzelMenuMuAsync(subeId));

        var sonuc = await saglayici.GetRequiredService<IQrMenuServisi>().GonderAsync(null);

        // A failed result is only logged; the signal's sequence still advances.
        if (!sonuc.IsSuccess)
        {
            _gunluk.LogWarning("QR menü gönderimi başarısız: {Mesaj}", sonuc.Msg ?? sonuc.Detail);
        }
    }

    private async Task<List<Guid>> AyarIdleriniGetirAsync(CancellationToken durdurmaIsareti)
    {
        // When the QR menu module is closed, the empty list makes the service idle and re-check
        // every 60 seconds.
        if (!_lisansModulDenetleyici.ModulAcikMi(LisansModulu.QrMenu))
        {
            return new List<Guid>();
        }

        try
        {
            using var kapsam = _kapsamUreteci.CreateScope();
            var context = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();

            var kayitlilar = context.QrMenuAyarlari.IgnoreQueryFilters()
                .Where(w => w.GizliAnahtar != null && !w.RowIsDeleted);

            // Prefers the Restoran setting per branch: a keyed setting is kept if it is Restoran
            // or its branch has no keyed Restoran setting, so a branch holding only other modules
            // keeps all of them.
            return await kayitlilar
                .Where(w => w.Modul == UrunModulu.Restoran || !kayitlilar.Any(a => a.SubeId == w.SubeId && a.Modul == UrunModulu.Restoran))
                .Select(s => s.Id)
                .ToListAsync(durdurmaIsareti);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // A read failure returns an empty list, so the service idles and retries on the next
            // pass.
            _gunluk.LogWarning(ex, "QR menü ayarı okunamadı, yeniden denenecek");
            return new List<Guid>();
        }
    }

    private async Task<QrMenuAyar?> AyarGetirAsync(Guid ayarId, CancellationToken durdurmaIsareti)
    {
        using var kapsam = _kapsamUreteci.CreateScope();

        var context = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();

        return await context.QrMenuAyarlari.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.Id == ayarId && w.GizliAnahtar != null && !w.RowIsDeleted, durdurmaIsareti);
    }

    private static Task BeklemeAsync(int deneme, CancellationToken durdurmaIsareti)
    {
        // Doubles from 2 seconds: attempts 1 to 5 give 2, 4, 8, 16 and 32 seconds, and attempt 6
        // gives 64, clamped to 60.
        var saniye = Math.Min(2 * Math.Pow(2, deneme - 1), 60);

        return Task.Delay(TimeSpan.FromSeconds(saniye), durdurmaIsareti);
    }

    private static string SoketAdresi(QrMenuAyar ayar)
    {
        var adres = ayar.SunucuAdresi.TrimEnd('/');
        var sema = adres.StartsWith(GuvenliSema, StringComparison.OrdinalIgnoreCase) ? "wss" : "ws";
        var govde = adres[(adres.IndexOf(SemaAyiraci, StringComparison.Ordinal) + SemaAyiraci.Length)..];

        return sema + SemaAyiraci + govde + "/ws/kurum";
    }
}
