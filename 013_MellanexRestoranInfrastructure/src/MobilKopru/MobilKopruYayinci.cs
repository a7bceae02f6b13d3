using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.MobilKopru;

/// <summary>
/// Sunucu içindeki mobil köprü olaylarını tüm açık okuma akışlarına yayınlar. Her abone için sınırlı bir kuyruk
/// tutulur; yazar, okuyucu geride kaldığında en eski olayı bırakarak uygulamayı bloklamaz.
/// </summary>
public class MobilKopruYayinci : IMobilKopruYayinci
{
    /// <summary>
    /// Bir abonenin elinde bekletebileceği en çok olay sayısı. Dolunca en eski olay bırakılır; okuyucu geride
    /// kalırsa bellek sınırsız büyümez.
    /// </summary>
    private const int KuyrukSiniri = 500;

    private readonly ConcurrentDictionary<Guid, Channel<(OlayKanal Kanal, string Mesaj)>> _aboneler = new();

    /// <inheritdoc />
    public void Yayinla(OlayKanal kanal, string mesaj)
    {
        // Events published while no reader is subscribed go nowhere; each subscriber sees only
        // events published after its own queue was registered.
        foreach (var kuyruk in _aboneler.Values)
        {
            // TryWrite on a bounded DropOldest channel never waits; when the subscriber's queue is
            // full the oldest event is discarded, so a slow reader cannot block the publisher.
            kuyruk.Writer.TryWrite((kanal, mesaj));
        }
    }

    /// <inheritdoc />
    public async IAsyncEnumerable<(OlayKanal Kanal, string Mesaj)> OkuAsync([EnumeratorCancellation] CancellationToken iptalJetonu)
    {
        // Each call builds its own queue, so every open read stream gets its own copy of every
        // event. SingleReader holds because only this enumerator reads the queue.
        var kuyruk = Channel.CreateBounded<(OlayKanal Kanal, string Mesaj)>(new BoundedChannelOptions(KuyrukSiniri)
        {
            FullMode = BoundedChannelFullMode.DropOldest,
            SingleReader = true,
        });
        var kimlik = Guid.NewGuid();
        // The queue is registered before the first await, so events published from here on are
        // captured even before the caller starts pulling.
        _aboneler[kimlik] = kuyruk;
        try
        {
            await foreach (var olay in kuyruk.Reader.ReadAllAsync(iptalJetonu))
            {
                yield return olay;
            }
        }
        finally
        {
            // Runs when the caller stops enumerating, cancels or fails, so a dropped stream does
            // not keep receiving writes.
            _aboneler.TryRemove(kimlik, out _);
        }
    }
}
