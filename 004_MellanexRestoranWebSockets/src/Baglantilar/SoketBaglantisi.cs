/*
 * Wraps one accepted WebSocket together with its id and subscribed channels, and serializes
 * outgoing text frames with a one-slot semaphore, because broadcasts and heartbeats may call
 * GonderAsync on the same socket at once and a WebSocket allows only one pending send.
 */
using System.Net.WebSockets;
using Mellanex.Restoran.Domain.Enums;
using System.Text;

namespace Mellanex.Restoran.WebSockets.Baglantilar;

public sealed class SoketBaglantisi : IDisposable
{
    private readonly WebSocket _soket;
    private readonly SemaphoreSlim _gonderimKilidi = new(1, 1);

    public SoketBaglantisi(Guid id, WebSocket soket, IReadOnlySet<OlayKanal> kanallar)
    {
        _soket = soket;
        Id = id;
        Kanallar = kanallar;
    }

    public Guid Id { get; }

    public IReadOnlySet<OlayKanal> Kanallar { get; }

    public bool Acik => _soket.State == WebSocketState.Open;

    /// <summary>
    /// An empty set, meaning no valid kanal value was given, receives every channel.
    /// </summary>
    public bool KanalaAboneMi(OlayKanal kanal) => Kanallar.Count == 0 || Kanallar.Contains(kanal);

    public async Task GonderAsync(string mesaj, CancellationToken cancellationToken)
    {
        // The state can change right after this check; a send on a socket that closed meanwhile
        // throws, and the manager handles that.
        if (!Acik)
        {
            return;
        }

        // Kept outside the try so a cancelled wait, which never acquires the slot, does not reach
        // Release.
        await _gonderimKilidi.WaitAsync(cancellationToken);

        try
        {
            var cerceve = Encoding.UTF8.GetBytes(mesaj);
            await _soket.SendAsync(cerceve, WebSocketMessageType.Text, endOfMessage: true, cancellationToken);
        }
        finally
        {
            _gonderimKilidi.Release();
        }
    }

    public void Dispose()
    {
        // Only the semaphore is released here; the socket itself is disposed by the endpoint's
        // using.
        _gonderimKilidi.Dispose();
    }

}
