/*
 * Keeps one outgoing WebSocket tunnel to a remote server open and replays each request frame from
 * that server as a real HTTP call to the local web API. The background loop checks whether the
 * tunnel should run, loads the settings row, connects, and on any drop waits with a growing delay
 * before trying again; a registration change cancels the linked token and reconnects without
 * waiting. While connected, a read loop hands request frames to concurrent handlers and signal
 * frames to the license handler. Alongside it, a forwarding task pushes local events over the same
 * socket, and a single-slot semaphore keeps their sends from overlapping.
 */
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Infrastructure.MobilKopru;

/// <summary>
/// Kurulu mobil yaprağın Sorumlu Kurum'a tek giden WebSocket tünelini işletir.
/// Sunucudan gelen isteği Local Web API'ye GERÇEK istek olarak yazar, yanıtı
/// sorumlu kuruma geri verir ve yerel olayları aynı tünelden kuruma iter.
/// </summary>
public class MobilKopruTunelServisi(
    IServiceScopeFactory kapsamUreteci,
    IMobilKopruYayinci yayinci,
    IConfiguration yapilandirma,
    IHttpClientFactory istemciUreteci,
    IServer sunucu,
    IMobilKopruKayitBildirici kayitBildirici,
    ILogger<MobilKopruTunelServisi> gunluk) : BackgroundService
{
    /// <summary>
    /// Selects which settings row AyarGetirAsync loads; a subclass overrides it to run a tunnel for
    /// another target.
    /// </summary>
    protected virtual KopruHedefi Hedef => KopruHedefi.Boss;

    protected IServiceScopeFactory KapsamUreteci => kapsamUreteci;

    /// <summary>
    /// Runs only when the installation is not a branch install; any failure counts as "do not run",
    /// which leads to the no-settings path and a backoff wait.
    /// </summary>
    protected virtual async Task<bool> CalismaliMiAsync()
    {
        try
        {
            using var kapsam = kapsamUreteci.CreateScope();
            return !await kapsam.ServiceProvider.GetRequiredService<IKurulumTuruKaynagi>().SubeKurulumuMuAsync();
        }
        catch
        {
            return false;
        }
    }

    protected virtual Task AyarYokkenAsync() => Task.CompletedTask;

    protected override async Task ExecuteAsync(CancellationToken durdurmaIsareti)
    {
        while (!durdurmaIsareti.IsCancellationRequested)
        {
            var ayar = await CalismaliMiAsync() ? await AyarGetirAsync(durdurmaIsareti) : null;
            // Both the secret and the business slug are required; the branch slug may be null and
            // is passed to the log as is.
            if (ayar?.GizliAnahtar is null || ayar.IsletmeSlug is null)
            {
                await AyarYokkenAsync();
                await BeklemeAsync(durdurmaIsareti);
                continue;
            }

            // The token is linked to the notifier's current source. After KayitYenilendi swaps in
            // a new source, the next pass links to that one.
            using var kayitJetonu = CancellationTokenSource.CreateLinkedTokenSource(
                durdurmaIsareti, kayitBildirici.Jeton);
            try
            {
                // A normal return, such as a close frame, an oversized message or a socket error
                // in the read loop, falls through to the backoff wait. A malformed JSON frame
                // throws and ends up in the general catch.
                await TuneliCalistirAsync(ayar, kayitJetonu.Token);
                // Dönüş yalnız iptal edildiyse sorun yok; aksi halde sessiz kopuş,
                // bekleme döngüsüne düşüp yeniden bağlanır.
            }
            catch (OperationCanceledException) when (durdurmaIsareti.IsCancellationRequested)
            {
                // Only a host shutdown ends the loop; every other outcome goes round again.
                break;
            }
            catch (OperationCanceledException)
            {
                gunluk.LogInformation(MobilKopruSabitleri.KayitYenilendi);
                // A registration change skips the backoff so the tunnel reconnects at once with
                // the new settings.
                continue;
            }
            catch (Exception neden)
            {
                gunluk.LogWarning(neden, MobilKopruSabitleri.DinlemeKoptu);
            }

            await BeklemeAsync(durdurmaIsareti);
        }
    }

    private async Task TuneliCalistirAsync(MobilKopruAyar ayar, CancellationToken durdurmaIsareti)
    {
        // The secret is sent as a Bearer token in the Authorization header of the upgrade request.
        using var soket = new ClientWebSocket();
        soket.Options.SetRequestHeader(
            MobilKopruSabitleri.YetkiBasligi,
            $"{MobilKopruSabitleri.TasiyiciOneki}{ayar.GizliAnahtar}");
        await soket.ConnectAsync(new Uri(SoketAdresi(ayar)), durdurmaIsareti);
        // Resetting the counter after a successful connect makes the next drop wait only 3 seconds
        // again.
        denemeSayisi = 0;
        gunluk.LogInformation(MobilKopruSabitleri.DinlemeBasladi, ayar.IsletmeSlug, ayar.SubeSlug);
        await BaglantiTarihiniIsaretleAsync(ayar.Id, durdurmaIsareti);
        // Bağlantı kurulur kurulmaz lisans sinyali işlenir — periyodik yenileme beklenmez.
        _ = LisansSinyaliniIsleAsync(i => i.BaglantidaIsleAsync(durdurmaIsareti));

        // Olay aktarımı bu soketi de kullanır; küme bitince onu da kesip
        // yaprağın temizlenebilmesi için ortak bir jeton paylaşılır.
        using var birlesik = CancellationTokenSource.CreateLinkedTokenSource(durdurmaIsareti);
        // Started without awaiting, so events flow while the read loop below runs; cancelling
        // birlesik stops only this pair and leaves the caller's token untouched.
        var yayinGorevi = OlaylariAktarAsync(soket, birlesik.Token);
        try
        {
            await IstekleriIsleAsync(soket, birlesik.Token);
        }
        finally
        {
            birlesik.Cancel();
            // Olay aktarımının kapanması için en çok 1 sn beklenir.
            await Task.WhenAny(yayinGorevi, Task.Delay(TimeSpan.FromSeconds(1)));
        }
    }

    /// <summary>
    /// One 32 KiB buffer is reused for every receive; MesajOkuAsync copies each message out before
    /// the next read.
    /// </summary>
    private async Task IstekleriIsleAsync(ClientWebSocket soket, CancellationToken iptalJetonu)
    {
        var tampon = new byte[MobilKopruSabitleri.SoketTamponuBaytSayisi];
        while (soket.State == WebSocketState.Open && !iptalJetonu.IsCancellationRequested)
        {
            var cerceve = await MesajOkuAsync(soket, tampon, iptalJetonu);
            if (cerceve is null)
            {
                // A null result means a close frame, a message over the size limit or a socket
                // error, and ends the tunnel session.
                return;
            }

            var mesaj = JsonSerializer.Deserialize<TunelCercevesi>(cerceve, JsonSecenekleri);
            if (mesaj?.Tip == MobilKopruSabitleri.SinyalCerceveTipi && mesaj.Ad is not null)
            {
                // Lisans sinyali çerçevesi istek değildir; lisans işleyicisine aktarılır.
                _ = LisansSinyaliniIsleAsync(i => i.IsleAsync(mesaj.Ad, iptalJetonu));
                continue;
            }

            if (mesaj?.Tip != "istek" || mesaj.Id is null)
            {
                continue;
            }

            // Requests are not awaited, so several can be in flight at once; the server matches
            // answers through the echoed Id.
            _ = IstegiCalistirAsync(soket, mesaj, iptalJetonu);
        }
    }

    /// <summary>
    /// Always sends exactly one answer for the request. On any failure, including a bad base64 body
    /// or a timeout, the answer is 502 with no headers or body.
    /// </summary>
    private async Task IstegiCalistirAsync(ClientWebSocket soket, TunelCercevesi istek, CancellationToken iptalJetonu)
    {
        var yanit = new TunelCercevesi { Tip = "yanit", Id = istek.Id };
        try
        {
            var sonuc = await YerelIstegiGonderAsync(istek, iptalJetonu);
            yanit.Durum = (int)sonuc.StatusCode;
            yanit.Basliklar = BasliklariTopla(sonuc);
            var govde = await sonuc.Content.ReadAsByteArrayAsync(iptalJetonu);
            yanit.Govde = govde.Length == 0 ? null : Convert.ToBase64String(govde);
        }
        catch (Exception neden)
        {
            gunluk.LogWarning(neden, MobilKopruSabitleri.DinlemeKoptu);
            yanit.Durum = (int)HttpStatusCode.BadGateway;
        }

        await GonderAsync(soket, yanit, iptalJetonu);
    }

    /// <summary>
    /// Checks happen in layers. First the raw path must start with an allowed prefix and the query
    /// must be empty or start with '?', or the reply is 404. Then the built URL is checked again by
    /// YolIzinliMi. For example, base "/apps/eTablet", path "/api/siparis" and query "?x=1" give
    /// "{local}/apps/eTablet/api/siparis?x=1".
    /// </summary>
    private async Task<HttpResponseMessage> YerelIstegiGonderAsync(TunelCercevesi istek, CancellationToken iptalJetonu)
    {
        var yol = istek.Yol ?? string.Empty;
        if (!MobilKopruSabitleri.IzinliYolOnekleri.Any(onek => yol.StartsWith(onek, StringComparison.OrdinalIgnoreCase)))
        {
            return new HttpResponseMessage(HttpStatusCode.NotFound);
        }

        var istemci = istemciUreteci.CreateClient(nameof(MobilKopruTunelServisi));
        // Each call waits at most 25 seconds; when that runs out, IstegiCalistirAsync answers 502.
        istemci.Timeout = TimeSpan.FromSeconds(MobilKopruSabitleri.IstekZamanAsimiSaniye);

        if (!string.IsNullOrEmpty(istek.Sorgu) && !istek.Sorgu.StartsWith('?'))
        {
            return new HttpResponseMessage(HttpStatusCode.NotFound);
        }

        var tabanAdres = $"{YerelAdres()}{TabanYol()}";
        var adres = new Uri($"{tabanAdres}/{yol.TrimStart('/')}{istek.Sorgu}");
        if (!YolIzinliMi(adres, new Uri($"{tabanAdres}/")))
        {
            return new HttpResponseMessage(HttpStatusCode.NotFound);
        }

        // A missing method defaults to GET.
        var mesaj = new HttpRequestMessage(new HttpMethod(istek.Yontem ?? "GET"), adres);
        if (istek.Govde is not null)
        {
            mesaj.Content = new ByteArrayContent(Convert.FromBase64String(istek.Govde));
        }

        // Headers are applied after the body is set so that content headers such as Content-Type
        // have a Content object to go to.
        BasliklariUygula(mesaj, istek.Basliklar);
        return await istemci.SendAsync(mesaj, iptalJetonu);
    }

    /// <summary>
    /// Unescaping first means percent-encoded dots are checked as dots. A path with any "." or ".."
    /// segment, split on either slash, is refused. The path must then start with base path plus
    /// "/api/" or "/odata/", compared case-insensitively.
    /// </summary>
    private static bool YolIzinliMi(Uri adres, Uri taban)
    {
        var yol = Uri.UnescapeDataString(adres.AbsolutePath);
        if (yol.Split('/', '\\').Any(parca => parca is "." or ".."))
        {
            return false;
        }

        var tabanYolu = Uri.UnescapeDataString(taban.AbsolutePath).TrimEnd('/');
        return MobilKopruSabitleri.IzinliYolOnekleri.Any(onek => yol.StartsWith(tabanYolu + onek, StringComparison.OrdinalIgnoreCase));
    }

    private static void BasliklariUygula(HttpRequestMessage mesaj, Dictionary<string, string>? basliklar)
    {
        foreach (var baslik in basliklar ?? new Dictionary<string, string>())
        {
            // Headers the request collection rejects are tried on the content; when there is no
            // body, Content is null and the header is dropped.
            if (!mesaj.Headers.TryAddWithoutValidation(baslik.Key, baslik.Value))
            {
                mesaj.Content?.Headers.TryAddWithoutValidation(baslik.Key, baslik.Value);
            }
        }
    }

    /// <summary>
    /// Multi-valued headers are joined with commas. Content headers are copied last, so a name
    /// present in both keeps the content's value.
    /// </summary>
    private static Dictionary<string, string> BasliklariTopla(HttpResponseMessage yanit)
    {
        var cikti = new Dictionary<string, string>();
        foreach (var kayit in yanit.Headers)
        {
            cikti[kayit.Key] = string.Join(",", kayit.Value);
        }

        foreach (var kayit in yanit.Content.Headers)
        {
            cikti[kayit.Key] = string.Join(",", kayit.Value);
        }

        return cikti;
    }

    private async Task OlaylariAktarAsync(ClientWebSocket soket, CancellationToken iptalJetonu)
    {
        try
        {
            await foreach (var (kanal, veri) in yayinci.OkuAsync(iptalJetonu))
            {
                // Stops forwarding once the socket is no longer open instead of throwing on send.
                if (soket.State != WebSocketState.Open)
                {
                    return;
                }

                await GonderAsync(soket, new TunelCercevesi { Tip = "olay", Kanal = kanal.ToString(), Veri = veri }, iptalJetonu);
            }
        }
        catch (OperationCanceledException)
        {
        }
    }

    /// <summary>
    /// A WebSocket allows only one send at a time, and request handlers and event forwarding share
    /// this socket, so every send goes through this lock.
    /// </summary>
    private readonly SemaphoreSlim _yazmaKilidi = new(1, 1);

    /// <summary>
    /// Shared backoff counter: BeklemeAsync raises it and TuneliCalistirAsync resets it after
    /// connecting.
    /// </summary>
    private int denemeSayisi;

    private async Task GonderAsync(ClientWebSocket soket, TunelCercevesi mesaj, CancellationToken iptalJetonu)
    {
        // The frame is serialized before the lock is taken, so the lock covers only the socket
        // write.
        var baytlar = JsonSerializer.SerializeToUtf8Bytes(mesaj, JsonSecenekleri);
        await _yazmaKilidi.WaitAsync(iptalJetonu);
        try
        {
            if (soket.State != WebSocketState.Open)
            {
                return;
            }

            await soket.SendAsync(new ArraySegment<byte>(baytlar), WebSocketMessageType.Text, true, iptalJetonu);
        }
        finally
        {
            _yazmaKilidi.Release();
        }
    }

    /// <summary>
    /// Gathers fragments until EndOfMessage and decodes the whole message as UTF-8. Once the total
    /// passes 8 MiB (8,388,608 bytes) it gives up with null. Cancellation is not caught here and
    /// propagates.
    /// </summary>
    private static async Task<string?> MesajOkuAsync(ClientWebSocket soket, byte[] tampon, CancellationToken iptalJetonu)
    {
        using var toplanan = new MemoryStream();
        while (true)
        {
            try
            {
                var sonuc = await soket.ReceiveAsync(new ArraySegment<byte>(tampon), iptalJetonu);
                if (sonuc.MessageType == WebSocketMessageType.Close)
                {
                    return null;
                }

                toplanan.Write(tampon, 0, sonuc.Count);
                if (toplanan.Length > MobilKopruSabitleri.EnCokGovdeBaytSayisi)
                {
                    return null;
                }

                if (sonuc.EndOfMessage)
                {
                    return Encoding.UTF8.GetString(toplanan.ToArray());
                }
            }
            catch (WebSocketException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A configured address, trimmed and without a trailing slash, wins; otherwise the host's own
    /// listening address is used, and failing that the default port 9923 on loopback.
    /// </summary>
    private string YerelAdres()
    {
        var ayarli = yapilandirma[MobilKopruSabitleri.YerelAdresAnahtari];
        return !string.IsNullOrWhiteSpace(ayarli)
            ? ayarli.Trim().TrimEnd('/')
            : KendiAdresi() ?? MobilKopruSabitleri.VarsayilanYerelAdres;
    }

    /// <summary>
    /// Local Web API yayın adresi ("http://[::]:9923" gibi unspecified) 127.0.0.1'e
    /// çevrilerek istemcinin kendi sürecine döngüsüz bağlanması sağlanır.
    /// </summary>
    private string? KendiAdresi()
    {
        var adres = sunucu.Features.Get<IServerAddressesFeature>()?.Addresses
            .FirstOrDefault(a => a.StartsWith(Uri.UriSchemeHttp + "://", StringComparison.OrdinalIgnoreCase));
        if (string.IsNullOrWhiteSpace(adres))
        {
            return null;
        }

        return adres
            .Replace("://+", "://127.0.0.1", StringComparison.OrdinalIgnoreCase)
            .Replace("://[::]", "://127.0.0.1", StringComparison.OrdinalIgnoreCase)
            .Replace("://0.0.0.0", "://127.0.0.1", StringComparison.OrdinalIgnoreCase)
            .TrimEnd('/');
    }

    private string TabanYol()
    {
        // The base path is used only when TekKapi:Etkin is true; a missing key reads as false.
        if (!yapilandirma.GetValue(MobilKopruSabitleri.TekKapiEtkinAnahtari, false))
        {
            return string.Empty;
        }

        // A value such as " /apps/eTablet/ " becomes "/apps/eTablet"; blank or missing gives an
        // empty string.
        return yapilandirma[MobilKopruSabitleri.TabanYolAnahtari]?.Trim().TrimEnd('/') is { Length: > 0 } taban
            ? taban
            : string.Empty;
    }

    private static string SoketAdresi(MobilKopruAyar ayar)
    {
        var temel = ayar.SunucuAdresi.TrimEnd('/');
        var hostEk = temel.StartsWith("https", StringComparison.OrdinalIgnoreCase)
            ? "wss" + temel.Substring(5)
            : "ws" + temel.Substring(4);
        return $"{hostEk}{MobilKopruSabitleri.KurumSoketYolu}";
    }

    /// <summary>
    /// Called without awaiting, so it opens its own scope and catches every error. If no license
    /// handler is registered it does nothing.
    /// </summary>
    private async Task LisansSinyaliniIsleAsync(Func<ILisansSinyalIsleyici, Task> islem)
    {
        try
        {
            using var kapsam = kapsamUreteci.CreateScope();
            var isleyici = kapsam.ServiceProvider.GetService<ILisansSinyalIsleyici>();
            if (isleyici is not null)
            {
                await islem(isleyici);
            }
        }
        catch (Exception neden)
        {
            gunluk.LogWarning("Lisans sinyali işlenemedi: {Neden}", neden.Message);
        }
    }

    /// <summary>
    /// Global query filters are bypassed, so deletion and target are checked here by hand; any
    /// error returns null, which the loop treats as no settings.
    /// </summary>
    protected virtual async Task<MobilKopruAyar?> AyarGetirAsync(CancellationToken iptalJetonu)
    {
        try
        {
            using var kapsam = kapsamUreteci.CreateScope();
            var baglam = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
            return await baglam.MobilKopruAyarlari
                .IgnoreQueryFilters()
                .FirstOrDefaultAsync(w => w.GizliAnahtar != null && !w.RowIsDeleted && w.Hedef == Hedef, iptalJetonu);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Stamps the last connection time in UTC on a fresh read of the row; failures are swallowed so
    /// this step never tears down a working tunnel.
    /// </summary>
    private async Task BaglantiTarihiniIsaretleAsync(Guid ayarId, CancellationToken iptalJetonu)
    {
        try
        {
            using var kapsam = kapsamUreteci.CreateScope();
            var baglam = kapsam.ServiceProvider.GetRequiredService<RestoranDbContext>();
            var kayit = await baglam.MobilKopruAyarlari
                .IgnoreQueryFilters()
                .FirstOrDefaultAsync(w => w.Id == ayarId, iptalJetonu);
            if (kayit is not null)
            {
                kayit.SonBaglantiTarihi = DateTime.UtcNow;
                await baglam.SaveChangesAsync(iptalJetonu);
            }
        }
        catch
        {
        }
    }

    private async Task BeklemeAsync(CancellationToken iptalJetonu)
    {
        // The delay is 3 seconds times the attempt count. The count is capped at 10, so waits run
        // 3, 6, 9 and so on up to 30 seconds from the tenth attempt onward.
        denemeSayisi = Math.Min(denemeSayisi + 1, 10);
        var saniye = Math.Min(MobilKopruSabitleri.IlkBeklemeSaniye * denemeSayisi, MobilKopruSabitleri.EnCokBeklemeSaniye);
        // Kayıt yenilenince bekleme hemen kesilir; yeni köprü kaydı 60 sn'lik
        // geri çekilme penceresinin sonunu beklemez.
        using var bekleme = CancellationTokenSource.CreateLinkedTokenSource(iptalJetonu, kayitBildirici.Jeton);
        try
        {
            await Task.Delay(TimeSpan.FromSeconds(saniye), bekleme.Token);
        }
        catch (OperationCanceledException)
        {
        }
    }

    /// <summary>
    /// Names are camelCase on write and matched case-insensitively on read. Null properties are
    /// left out, so a reply without a body has no "govde" field.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSecenekleri = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
    };

    /// <summary>
    /// One shape serves every frame kind: "istek", "yanit", "olay" and "sinyal". Each kind fills
    /// only the fields it needs.
    /// </summary>
    private sealed class TunelCercevesi
    {
        public string Tip { get; set; } = string.Empty;
        public string? Id { get; set; }
        public string? Yontem { get; set; }
        public string? Yol { get; set; }
        public string? Sorgu { get; set; }
        public Dictionary<string, string>? Basliklar { get; set; }
        public string? Govde { get; set; }
        /// <summary>
        /// Being a non-nullable int, the status is always written and is 0 on frames other than
        /// answers.
        /// </summary>
        public int Durum { get; set; }
        public string? Kanal { get; set; }
        public string? Veri { get; set; }

        /// <summary>Sinyal çerçevesinde lisans eyleminin adı.</summary>
        public string? Ad { get; set; }
    }
}
