/*
 * Routes a send to the transmitter registered for the printer's type and runs at most one send per
 * printer Id at a time. Lock semaphores are created the first time an Id is seen and are kept for
 * the object's lifetime. Sends to different printers run in parallel.
 */
using System.Collections.Concurrent;
using Mellanex.Restoran.Application.Abstractions.Yazdirma;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Yazdirma;

public class YaziciAktariciSecici : IYaziciAktariciSecici
{
    private readonly IReadOnlyDictionary<YaziciTip, IYaziciAktarici> _aktaricilar;
    private readonly ConcurrentDictionary<Guid, SemaphoreSlim> _yaziciKilitleri = new();

    public YaziciAktariciSecici(IEnumerable<IYaziciAktarici> aktaricilar)
    {
        // ToDictionary throws if two transmitters report the same Tip, so duplicate registrations
        // fail when this object is constructed.
        _aktaricilar = aktaricilar.ToDictionary(k => k.Tip);
    }

    public IYaziciAktarici Sec(YaziciTip tip)
    {
        if (!_aktaricilar.TryGetValue(tip, out var aktarici))
            throw new InvalidOperationException("Bu yazici tipi icin aktarici tanimli degil.");
        return aktarici;
    }

    public async Task GonderAsync(Yazici yazici, byte[] veri, CancellationToken cancellationToken = default)
    {
        var yaziciKilidi = _yaziciKilitleri.GetOrAdd(yazici.Id, _ => new SemaphoreSlim(1, 1));
        // The wait comes before the try block: if it is cancelled, the semaphore was never
        // acquired, and Release correctly does not run.
        await yaziciKilidi.WaitAsync(cancellationToken);
        try
        {
            // An unknown type throws inside the try block, so the lock is still released.
            var aktarici = Sec(yazici.Tip);
            await aktarici.GonderAsync(yazici, veri, cancellationToken);
        }
        finally
        {
            yaziciKilidi.Release();
        }
    }
}
