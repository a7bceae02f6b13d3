/*
 * Keeps a concurrent registry of open WebSocket connections, each keyed by a fresh Guid, and sends
 * text messages out to them. Ekle registers an accepted socket with its channel set, and Cikar
 * removes and disposes it. YayinlaAsync targets open connections subscribed to one channel, while
 * TumuneYayinlaAsync targets every open connection. Each target is sent to in parallel through
 * GuvenliGonderAsync, which drops a connection from the registry when its send throws, so one
 * broken socket does not fail the whole broadcast.
 */
using System.Collections.Concurrent;
using System.Net.WebSockets;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.WebSockets.Baglantilar;

public sealed class SoketBaglantiYoneticisi
{
    /// <summary>
    /// Concurrent because removals from failed sends happen inside a broadcast while other threads
    /// may be adding or enumerating.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, SoketBaglantisi> _baglantilar = new();
    private readonly ILogger<SoketBaglantiYoneticisi> _logger;

    public SoketBaglantiYoneticisi(ILogger<SoketBaglantiYoneticisi> logger) => _logger = logger;

    public SoketBaglantisi Ekle(WebSocket soket, IReadOnlySet<OlayKanal> kanallar)
    {
        var baglanti = new SoketBaglantisi(Guid.NewGuid(), soket, kanallar);
        _baglantilar[baglanti.Id] = baglanti;

        _logger.LogInformation(
            "Soket baglandi. BaglantiId={BaglantiId} Kanallar={Kanallar} ToplamBaglanti={Toplam}",
            baglanti.Id,
            string.Join(',', kanallar),
            _baglantilar.Count);

        return baglanti;
    }

    public void Cikar(Guid baglantiId)
    {
        // TryRemove makes repeated calls harmless, such as the endpoint's finally and a failed
        // send for the same id: only the first call finds the entry, disposes it and logs.
        if (!_baglantilar.TryRemove(baglantiId, out var baglanti))
        {
            return;
        }

        baglanti.Dispose();
        _logger.LogInformation(
            "Soket ayrildi. BaglantiId={BaglantiId} ToplamBaglanti={Toplam}",
            baglantiId,
            _baglantilar.Count);
    }

    public async Task YayinlaAsync(OlayKanal kanal, string mesaj, CancellationToken cancellationToken)
    {
        // Copied into a list first so connections added or removed while sending do not change
        // this round; an empty channel set counts as subscribed to every channel.
        var hedefler = _baglantilar.Values
            .Where(aday => aday.Acik && aday.KanalaAboneMi(kanal))
            .ToList();

        if (hedefler.Count == 0)
        {
            return;
        }

        // Because GuvenliGonderAsync catches the send exceptions it expects, WhenAll completes
        // even when some sockets fail.
        await Task.WhenAll(hedefler.Select(baglanti => GuvenliGonderAsync(baglanti, mesaj, cancellationToken)));
    }

    public async Task TumuneYayinlaAsync(string mesaj, CancellationToken cancellationToken)
    {
        var hedefler = _baglantilar.Values.Where(aday => aday.Acik).ToList();

        if (hedefler.Count == 0)
        {
            return;
        }

        await Task.WhenAll(hedefler.Select(baglanti => GuvenliGonderAsync(baglanti, mesaj, cancellationToken)));
    }

    private async Task GuvenliGonderAsync(SoketBaglantisi baglanti, string mesaj, CancellationToken cancellationToken)
    {
        try
        {
            await baglanti.GonderAsync(mesaj, cancellationToken);
        }
        catch (WebSocketException istisna)
        {
            // Kopuk bir soketin diger aboneleri bozmasina izin vermiyoruz.
            _logger.LogWarning(
                istisna,
                "Soket mesaji gonderilemedi. BaglantiId={BaglantiId}",
                baglanti.Id);
            Cikar(baglanti.Id);
        }
        catch (OperationCanceledException)
        {
            // Cancellation of the shared token, for example at shutdown, also removes the
            // connection, not only a failure of this socket.
            Cikar(baglanti.Id);
        }
        catch (ObjectDisposedException)
        {
            // The connection was disposed by a concurrent removal; make sure it is out of the registry.
            Cikar(baglanti.Id);
        }
    }
}
