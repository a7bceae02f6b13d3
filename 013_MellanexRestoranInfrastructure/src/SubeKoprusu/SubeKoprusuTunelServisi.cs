/*
 * Runs a background loop that keeps an outbound WebSocket open to a bridge server, authenticated
 * with the installation's license, and answers each incoming request frame by replaying it as an
 * HTTP call against this same process. ExecuteAsync decides whether a tunnel should exist, runs
 * TuneliCalistirAsync until the connection ends, then waits with a growing back-off before trying
 * again. Inside the tunnel, MesajOkuAsync assembles whole text frames, YerelIstegiGonderAsync
 * filters and forwards them to the local server, and GonderAsync writes the reply frames. Replies
 * run concurrently, so every socket write goes through one shared semaphore.
 */
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Mellanex.Restoran.Infrastructure.SubeKoprusu;

/// <summary>
/// Kurulumun kendi lisansıyla köprü sunucusuna dışarı yönelik bir WebSocket tüneli açmasını ve
/// oradan gelen istekleri bu sunucuya HTTP çağrılarına çevirerek yanıtlamasını sağlar. Ters tünel
/// olduğundan kurulum yerel ağdayken bile dışarıdan erişilebilir kalır.
/// Bağlanılacak adres <c>SubeKoprusu:SunucuAdresi</c> yapılandırmasından gelir.
/// </summary>
public class SubeKoprusuTunelServisi : BackgroundService
{
    private readonly IServiceScopeFactory _kapsamUreteci;
    private readonly ILisansAnahtarKaynagi _anahtarKaynagi;
    private readonly IConfiguration _yapilandirma;
    private readonly IHttpClientFactory _istemciUreteci;
    private readonly IServer _sunucu;
    private readonly ILogger<SubeKoprusuTunelServisi> _gunluk;
    /// <summary>
    /// Allows one writer at a time, since a WebSocket permits only one outstanding send while
    /// several requests may be replying at once.
    /// </summary>
    private readonly SemaphoreSlim _yazmaKilidi = new(1, 1);
    /// <summary>
    /// Counts consecutive failed or ended connections; it is reset to zero only after a successful
    /// connect and scales the reconnect delay.
    /// </summary>
    private int _denemeSayisi;

    public SubeKoprusuTunelServisi(
        IServiceScopeFactory kapsamUreteci,
        ILisansAnahtarKaynagi anahtarKaynagi,
        IConfiguration yapilandirma,
        IHttpClientFactory istemciUreteci,
        IServer sunucu,
        ILogger<SubeKoprusuTunelServisi> gunluk)
    {
        _kapsamUreteci = kapsamUreteci;
        _anahtarKaynagi = anahtarKaynagi;
        _yapilandirma = yapilandirma;
        _istemciUreteci = istemciUreteci;
        _sunucu = sunucu;
        _gunluk = gunluk;
    }

    protected override async Task ExecuteAsync(CancellationToken durdurmaIsareti)
    {
        while (!durdurmaIsareti.IsCancellationRequested)
        {
            var lisans = await MerkezLisansiAsync();
            if (lisans is null)
            {
                // Tünel devre dışı, lisans yok ya da kurulum şube olarak ayarlı; 30 sn sonra yeniden bakılır.
                await BekleAsync(SubeKoprusuSabitleri.BeklemeDurumSaniye, durdurmaIsareti);
                continue;
            }

            try
            {
                // A malformed JSON frame also throws out of here, ending this tunnel and leading
                // to a reconnect through the general catch.
                await TuneliCalistirAsync(lisans, durdurmaIsareti);
            }
            catch (OperationCanceledException) when (durdurmaIsareti.IsCancellationRequested)
            {
                // Only a cancellation caused by host shutdown ends the loop; other cancellations,
                // such as a timeout, are logged and retried.
                break;
            }
            catch (Exception ex)
            {
                _gunluk.LogWarning("Şube köprüsü bağlantısı koptu: {Neden}", ex.Message);
            }

            // This runs after any tunnel end, including a clean close. For example, on the third
            // consecutive failure the wait is three times the initial delay, never above the
            // ceiling; the counter is capped at 12.
            _denemeSayisi = Math.Min(_denemeSayisi + 1, 12);
            await BekleAsync(
                Math.Min(
                    SubeKoprusuSabitleri.IlkBeklemeSaniye * _denemeSayisi,
                    SubeKoprusuSabitleri.EnCokBeklemeSaniye),
                durdurmaIsareti);
        }
    }

    /// <summary>
    /// Tünelin açılacağı lisansı döner; tünel devre dışıysa, lisans yoksa ya da kurulum şube
    /// olarak ayarlıysa null döner.
    /// </summary>
    private async Task<string?> MerkezLisansiAsync()
    {
        // A missing key counts as enabled, so the tunnel is opted out of only explicitly.
        if (!_yapilandirma.GetValue<bool>("SubeKoprusu:Etkin", true))
        {
            return null;
        }

        var lisans = _anahtarKaynagi.Oku();
        if (string.IsNullOrWhiteSpace(lisans))
        {
            return null;
        }

        // The installation-type source is resolved from a fresh scope that is disposed when this
        // method returns.
        using var kapsam = _kapsamUreteci.CreateScope();
        var kurulumTuru = kapsam.ServiceProvider.GetRequiredService<IKurulumTuruKaynagi>();
        try
        {
            return await kurulumTuru.SubeKurulumuMuAsync() ? null : lisans.Trim();
        }
        catch (Exception)
        {
            // Kurulum türü okunamazsa tünel beklemeye devam eder.
            return null;
        }
    }

    private async Task TuneliCalistirAsync(string lisans, CancellationToken durdurmaIsareti)
    {
        using var soket = new ClientWebSocket();
        // The license travels as a request header, so it must be set before ConnectAsync.
        soket.Options.SetRequestHeader("X-Merkez-Lisansi", lisans);

        var adres = SoketAdresi();
        await soket.ConnectAsync(new Uri(adres), durdurmaIsareti);
        // Resetting here means the next back-off after this session starts again from the shortest
        // delay.
        _denemeSayisi = 0;
        _gunluk.LogInformation("Şube köprüsüne bağlanıldı: {Adres}", adres);

        // One buffer is reused for every read; this is possible because MesajOkuAsync copies each
        // chunk into its own stream.
        var tampon = new byte[SubeKoprusuSabitleri.SoketTamponuBaytSayisi];
        while (soket.State == WebSocketState.Open && !durdurmaIsareti.IsCancellationRequested)
        {
            var metin = await MesajOkuAsync(soket, tampon, durdurmaIsareti);
            if (metin is null)
            {
                return;
            }

            var cerceve = JsonSerializer.Deserialize<SubeKoprusuCercevesi>(metin, JsonSecenekleri);
            // Frames that are not requests or lack an Id cannot be answered, so they are ignored.
            if (cerceve?.Tip != "istek" || cerceve.Id is null)
            {
                continue;
            }

            // İstekler birbirini bekletmesin diye ayrı işlenir; yanıt aynı soket üzerinden döner.
            _ = IstegiCalistirAsync(soket, cerceve, durdurmaIsareti);
        }
    }

    private async Task IstegiCalistirAsync(ClientWebSocket soket, SubeKoprusuCercevesi istek, CancellationToken iptalJetonu)
    {
        // The reply carries the request's Id so the bridge can match answers that arrive out of
        // order.
        var yanit = new SubeKoprusuCercevesi
        {
            Tip = "yanit",
            Id = istek.Id
        };

        try
        {
            using var sonuc = await YerelIstegiGonderAsync(istek, iptalJetonu);
            yanit.Durum = (int)sonuc.StatusCode;
            // Only content headers are copied, with multiple values comma-joined.
            yanit.Basliklar = sonuc.Content.Headers.ToDictionary(k => k.Key, v => string.Join(",", v.Value));
            var govde = await sonuc.Content.ReadAsByteArrayAsync(iptalJetonu);
            // An empty body stays null, and the serializer options then omit it from the frame.
            yanit.Govde = govde.Length == 0 ? null : Convert.ToBase64String(govde);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _gunluk.LogWarning("Şube köprüsü bağlantısı koptu: {Neden}", ex.Message);
            // Any failure, including invalid base64 in the request body, becomes a 502 with no
            // body. A cancellation is not caught, so no reply is sent for it.
            yanit.Durum = (int)HttpStatusCode.BadGateway;
        }

        await GonderAsync(soket, yanit, iptalJetonu);
    }

    private async Task<HttpResponseMessage> YerelIstegiGonderAsync(SubeKoprusuCercevesi istek, CancellationToken iptalJetonu)
    {
        // Yalnızca izinli yol önekleriyle başlayan ve ".." içermeyen istekler yerel sunucuya iletilir.
        var yol = istek.Yol ?? string.Empty;
        var izinli = !yol.Contains("..", StringComparison.Ordinal)
            && SubeKoprusuSabitleri.IzinliYollar.Any(onek => yol.StartsWith(onek, StringComparison.OrdinalIgnoreCase))
            && (string.IsNullOrEmpty(istek.Sorgu) || istek.Sorgu.StartsWith('?'));
        if (!izinli)
        {
            // A rejected path is answered with a locally built 404 without touching the server.
            return new HttpResponseMessage(HttpStatusCode.NotFound);
        }

        var istemci = _istemciUreteci.CreateClient("sube-koprusu");
        // The timeout is set on each newly created client before it is used.
        istemci.Timeout = TimeSpan.FromSeconds(SubeKoprusuSabitleri.IstekZamanAsimiSaniye);

        var mesaj = new HttpRequestMessage(
            new HttpMethod(istek.Yontem ?? HttpMethod.Get.Method),
            YerelAdres() + yol + istek.Sorgu);

        if (istek.Govde is not null)
        {
            mesaj.Content = new ByteArrayContent(Convert.FromBase64String(istek.Govde));
        }

        foreach (var baslik in istek.Basliklar ?? new Dictionary<string, string>())
        {
            // Headers the request refuses are retried as content headers; without a body there is
            // no content, so they are dropped.
            if (!mesaj.Headers.TryAddWithoutValidation(baslik.Key, baslik.Value))
            {
                mesaj.Content?.Headers.TryAddWithoutValidation(baslik.Key, baslik.Value);
            }
        }

        return await istemci.SendAsync(mesaj, iptalJetonu);
    }

    private async Task GonderAsync(ClientWebSocket soket, SubeKoprusuCercevesi mesaj, CancellationToken iptalJetonu)
    {
        // Serializing before taking the lock keeps the critical section to the send itself.
        var baytlar = JsonSerializer.SerializeToUtf8Bytes(mesaj, JsonSecenekleri);
        await _yazmaKilidi.WaitAsync(iptalJetonu);
        try
        {
            // If the socket has closed meanwhile, the reply is silently dropped rather than
            // throwing.
            if (soket.State == WebSocketState.Open)
            {
                await soket.SendAsync(baytlar, WebSocketMessageType.Text, true, iptalJetonu);
            }
        }
        finally
        {
            _yazmaKilidi.Release();
        }
    }

    /// <summary>
    /// Tam bir metin mesajını okur. 60 sn boyunca hiç veri gelmezse, soket kapanırsa ya da mesaj
    /// üst sınırı aşarsa null döner; böylece bağlantı kapatılıp yeniden kurulur.
    /// </summary>
    private static async Task<string?> MesajOkuAsync(ClientWebSocket soket, byte[] tampon, CancellationToken iptalJetonu)
    {
        using var bellek = new MemoryStream();
        while (true)
        {
            // A new linked source per chunk restarts the silence timer whenever any data arrives,
            // while still honoring the caller's token.
            using var sessizlik = CancellationTokenSource.CreateLinkedTokenSource(iptalJetonu);
            sessizlik.CancelAfter(TimeSpan.FromSeconds(SubeKoprusuSabitleri.SessizlikZamanAsimiSaniye));

            WebSocketReceiveResult sonuc;
            try
            {
                sonuc = await soket.ReceiveAsync(new ArraySegment<byte>(tampon), sessizlik.Token);
            }
            catch (WebSocketException)
            {
                return null;
            }
            catch (OperationCanceledException) when (!iptalJetonu.IsCancellationRequested)
            {
                return null;
            }

            if (sonuc.MessageType == WebSocketMessageType.Close)
            {
                return null;
            }

            bellek.Write(tampon, 0, sonuc.Count);
            // The size is checked after each chunk, so an oversized message is abandoned before it
            // is fully read.
            if (bellek.Length > SubeKoprusuSabitleri.EnCokGovdeBaytSayisi)
            {
                return null;
            }
            if (sonuc.EndOfMessage)
            {
                break;
            }
        }

        return Encoding.UTF8.GetString(bellek.ToArray());
    }

    private string YerelAdres()
    {
        // Only a plain http address matches the prefix; an https address fails it, and without a
        // match the fixed loopback fallback is used.
        var adres = _sunucu.Features.Get<IServerAddressesFeature>()?
            .Addresses
            .FirstOrDefault(a => a.StartsWith(Uri.UriSchemeHttp + "://", StringComparison.OrdinalIgnoreCase))
            ?? "http://127.0.0.1:9923";

        // Aynı makinede dinleyen kendi sunucumuzdur; tüm arayüzlere bağlanan adres yerine yereli hedefle.
        return adres
            .Replace("://+", "://127.0.0.1", StringComparison.OrdinalIgnoreCase)
            .Replace("://*", "://127.0.0.1", StringComparison.OrdinalIgnoreCase)
            .Replace("://[::]", "://127.0.0.1", StringComparison.OrdinalIgnoreCase)
            .Replace("://0.0.0.0", "://127.0.0.1", StringComparison.OrdinalIgnoreCase)
            .TrimEnd('/');
    }

    private string SoketAdresi()
    {
        var temel = (_yapilandirma["SubeKoprusu:SunucuAdresi"] ?? "https://branch.example").Trim().TrimEnd('/');
        var ws = temel.StartsWith(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
            ? Uri.UriSchemeWss + temel[Uri.UriSchemeHttps.Length..]
            : Uri.UriSchemeWs + temel[Uri.UriSchemeHttp.Length..];
        return ws + "/ws/merkez";
    }

    /// <summary>
    /// Verilen süre kadar bekler; iptal edildiğinde sessizce döner.
    /// </summary>
    private static async Task BekleAsync(int saniye, CancellationToken iptalJetonu)
    {
        // Swallowing cancellation lets ExecuteAsync see the stop token in its loop condition and
        // exit normally.
        try
        {
            await Task.Delay(TimeSpan.FromSeconds(saniye), iptalJetonu);
        }
        catch (OperationCanceledException)
        {
        }
    }

    /// <summary>
    /// Frames use camelCase names, are read case-insensitively, and leave out null members when
    /// written.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSecenekleri = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };
}
