/*
 * Maps GET /ws behind the "Mellanex" scheme. The handler upgrades the request, builds the channel
 * set from kanal query values and registers the socket with the manager. It then reads frames
 * until the client closes or the request aborts, and always removes the connection afterward.
 * Outgoing data comes only from manager broadcasts, and incoming data messages are discarded.
 */
using System.Net.WebSockets;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.WebSockets.Baglantilar;

namespace Mellanex.Restoran.WebSockets;

public static class SoketUcNoktasi
{
    /// <summary>
    /// 4 KiB; received payloads are never inspected, so a larger message simply takes several
    /// receives.
    /// </summary>
    private const int AlmaTamponuBoyutu = 4 * 1024;

    public static void MapSoketUcNoktalari(this WebApplication app)
    {
        // Soket cikisi /api altina degil, /ws altina mapleniyor.
        app.MapGet("/ws", IsleAsync)
            .RequireAuthorization(new AuthorizeAttribute { AuthenticationSchemes = "Mellanex" });
    }

    private static async Task IsleAsync(HttpContext context, SoketBaglantiYoneticisi baglantiYoneticisi)
    {
        if (!context.WebSockets.IsWebSocketRequest)
        {
            context.Response.StatusCode = StatusCodes.Status400BadRequest;
            return;
        }

        var kanallar = KanallariCozumle(context.Request.Query);
        // The using scope encloses the try/finally below, so Cikar disposes the connection's
        // semaphore before the socket itself is disposed.
        using var soket = await context.WebSockets.AcceptWebSocketAsync();
        var baglanti = baglantiYoneticisi.Ekle(soket, kanallar);

        try
        {
            await DinleAsync(soket, context.RequestAborted);
        }
        finally
        {
            // Runs on every exit from DinleAsync, whether normal close, abort or exception.
            baglantiYoneticisi.Cikar(baglanti.Id);
        }
    }

    private static IReadOnlySet<OlayKanal> KanallariCozumle(IQueryCollection query)
    {
        var kanallar = new HashSet<OlayKanal>();
        // For ?kanal=a&kanal=b, each value matching an OlayKanal name, ignoring case, is added and
        // unmatched ones are skipped. Numeric strings also parse, and if nothing parses the set is
        // empty, meaning all channels.
        if (!query.TryGetValue("kanal", out var degerler))
        {
            return kanallar;
        }

        foreach (var deger in degerler)
        {
            if (Enum.TryParse<OlayKanal>(deger, ignoreCase: true, out var kanal))
            {
                kanallar.Add(kanal);
            }
        }

        return kanallar;
    }

    // Sunucudan istemciye giden yol tek yonludur; bu dongu sadece istemcinin kapanma cercevesini okur.
    private static async Task DinleAsync(WebSocket soket, CancellationToken cancellationToken)
    {
        var tampon = new byte[AlmaTamponuBoyutu];

        while (soket.State == WebSocketState.Open && !cancellationToken.IsCancellationRequested)
        {
            WebSocketReceiveResult sonuc;

            try
            {
                sonuc = await soket.ReceiveAsync(tampon, cancellationToken);
            }
            catch (WebSocketException)
            {
                // Leaves without a close handshake; the caller's finally still unregisters the
                // connection.
                break;
            }
            catch (OperationCanceledException)
            {
                break;
            }

            // Text and binary messages fall through, so the loop just reads again.
            if (sonuc.MessageType == WebSocketMessageType.Close)
            {
                await KapatmayiDeneAsync(soket);
                return;
            }
        }
    }

    private static async Task KapatmayiDeneAsync(WebSocket soket)
    {
        // A close frame may be sent only in Open or CloseReceived; after the client's close frame
        // arrives the state is CloseReceived.
        if (soket.State is not (WebSocketState.Open or WebSocketState.CloseReceived))
        {
            return;
        }

        try
        {
            // CancellationToken.None keeps the aborted request token from cutting the handshake
            // short, and failures are ignored because the connection is ending anyway.
            await soket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
        }
        catch (WebSocketException)
        {
        }
        catch (OperationCanceledException)
        {
        }
    }
}
