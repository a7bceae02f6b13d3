/*
 * Checks channel filtering in the socket manager. Three recording sockets are registered: one
 * subscribed to KDS, one to the till, and one with no channels. A KDS event published through the
 * live broadcast service must reach the KDS subscriber and the socket with no channels, but not
 * the till subscriber. The fake socket always reports itself open and records each text frame it
 * is sent.
 */
using System.Net.WebSockets;
using System.Text;
using Mellanex.Restoran.Application.Abstractions.Realtime;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.WebSockets;
using Mellanex.Restoran.WebSockets.Baglantilar;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Tests.Uygulama;

public class SoketKanalTestleri
{
    [Fact]
    public async Task Kanal_olayi_yalniz_o_kanala_abone_ve_kanalsiz_soketlere_gider()
    {
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddSoketServisleri();
        using var saglayici = services.BuildServiceProvider();
        // The manager comes from the root provider, and the broadcast service resolved later in a
        // scope sends through this same registered manager.
        var yonetici = saglayici.GetRequiredService<SoketBaglantiYoneticisi>();
        var mutfak = new KayitliSoket();
        var kasa = new KayitliSoket();
        var hepsi = new KayitliSoket();
        yonetici.Ekle(mutfak, new HashSet<OlayKanal> { OlayKanal.Kds });
        yonetici.Ekle(kasa, new HashSet<OlayKanal> { OlayKanal.Kasa });
        // An empty channel set means no filter, so this socket expects every event.
        yonetici.Ekle(hepsi, new HashSet<OlayKanal>());

        using var kapsam = saglayici.CreateScope();
        // Publishes the payload "siparis" on the KDS channel only.
        await kapsam.ServiceProvider.GetRequiredService<ICanliYayinServisi>().YayinlaAsync(OlayKanal.Kds, "siparis");

        Assert.Equal(["siparis"], mutfak.Gelenler);
        Assert.Equal(["siparis"], hepsi.Gelenler);
        // The till-only socket must receive nothing.
        Assert.Empty(kasa.Gelenler);
    }

    /// <summary>Gönderilen metin çerçevelerini kaydeden açık soket.</summary>
    private sealed class KayitliSoket : WebSocket
    {
        /// <summary>
        /// Collects one decoded string per SendAsync call, in arrival order.
        /// </summary>
        public List<string> Gelenler { get; } = [];
        /// <summary>
        /// Always reports Open so the manager counts it as a live connection.
        /// </summary>
        public override WebSocketState State => WebSocketState.Open;
        public override WebSocketCloseStatus? CloseStatus => null;
        public override string? CloseStatusDescription => null;
        public override string? SubProtocol => null;

        public override Task SendAsync(ArraySegment<byte> buffer, WebSocketMessageType messageType, bool endOfMessage, CancellationToken cancellationToken)
        {
            // Decodes the sent bytes as UTF-8, assuming each call carries a whole message.
            Gelenler.Add(Encoding.UTF8.GetString(buffer));
            return Task.CompletedTask;
        }

        public override void Abort() { }
        public override Task CloseAsync(WebSocketCloseStatus closeStatus, string? statusDescription, CancellationToken cancellationToken) => Task.CompletedTask;
        public override Task CloseOutputAsync(WebSocketCloseStatus closeStatus, string? statusDescription, CancellationToken cancellationToken) => Task.CompletedTask;
        /// <summary>
        /// Receiving is never exercised, so the call throws.
        /// </summary>
        public override Task<WebSocketReceiveResult> ReceiveAsync(ArraySegment<byte> buffer, CancellationToken cancellationToken) => throw new NotSupportedException();
        public override void Dispose() { }
    }
}
