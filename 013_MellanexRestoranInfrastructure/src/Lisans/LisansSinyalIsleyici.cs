/*
 * Turns license signals into refreshes of the business profile, with at most one refresh running
 * at a time. Each request sets a pending flag and tries the lock without waiting; the holder keeps
 * refreshing while the flag is set, so a burst of signals collapses into one or two refreshes.
 * Unforced runs wait out the minimum interval since the last refresh, while connection events skip
 * that wait.
 */
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Lisans;

// Merkezden gelen lisans sinyallerini işler. Aynı anda tek yenileme çalışır; sinyalle gelen
// istek en az aralık dolana kadar bekler, bağlantı kurulduğunda ise beklemeden yenilenir.
public class LisansSinyalIsleyici : ILisansSinyalIsleyici
{
    private readonly IIsletmeProfilKaynagi _profilKaynagi;
    private readonly ILogger<LisansSinyalIsleyici> _gunluk;
    private readonly SemaphoreSlim _kilit = new(1, 1);
    private readonly TimeSpan _enAzAralik;
    private int _bekleyen;
    private int _zorla;
    private DateTime _sonCalisma = DateTime.MinValue;

    public LisansSinyalIsleyici(
        IIsletmeProfilKaynagi profilKaynagi,
        ILogger<LisansSinyalIsleyici> gunluk,
        TimeSpan? enAzAralik = null)
    {
        _profilKaynagi = profilKaynagi;
        _gunluk = gunluk;
        _enAzAralik = enAzAralik ?? LisansSabitleri.SinyalEnAzAraligi;
    }

    /// <summary>
    /// Signals with any other name are ignored.
    /// </summary>
    public Task IsleAsync(string sinyalAdi, CancellationToken jeton)
        => sinyalAdi == "lisans-durumu"
            ? IstegiKaydetAsync(zorla: false, jeton)
            : Task.CompletedTask;

    public Task BaglantidaIsleAsync(CancellationToken jeton)
        => IstegiKaydetAsync(zorla: true, jeton);

    private async Task IstegiKaydetAsync(bool zorla, CancellationToken jeton)
    {
        if (zorla)
        {
            Interlocked.Exchange(ref _zorla, 1);
        }

        Interlocked.Exchange(ref _bekleyen, 1);
        // If another caller holds the lock this one returns at once and the holder's loop serves
        // its request; rechecking the flag after Release covers a request set just before the
        // holder let go.
        while (Volatile.Read(ref _bekleyen) == 1 && await _kilit.WaitAsync(0, jeton))
        {
            try
            {
                await BekleyenleriCalistirAsync(jeton);
            }
            finally
            {
                _kilit.Release();
            }
        }
    }

    private async Task BekleyenleriCalistirAsync(CancellationToken jeton)
    {
        while (Volatile.Read(ref _bekleyen) == 1)
        {
            if (Volatile.Read(ref _zorla) == 0)
            {
                await AraligiBekleAsync(jeton);
            }

            // Flags are cleared before the refresh, so a signal arriving during it sets the flag
            // again and causes one more run.
            Interlocked.Exchange(ref _bekleyen, 0);
            Interlocked.Exchange(ref _zorla, 0);
            await ProfiliYenileAsync(jeton);
            _sonCalisma = DateTime.UtcNow;
        }
    }

    private Task AraligiBekleAsync(CancellationToken jeton)
    {
        // _sonCalisma starts at MinValue, so the first run never waits; with a 10-second interval
        // and a refresh that ended 4 seconds ago, it waits 6 seconds.
        var kalan = _sonCalisma + _enAzAralik - DateTime.UtcNow;
        return kalan > TimeSpan.Zero ? Task.Delay(kalan, jeton) : Task.CompletedTask;
    }

    private async Task ProfiliYenileAsync(CancellationToken jeton)
    {
        try
        {
            await _profilKaynagi.YenileAsync(jeton);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Failures other than cancellation are only logged, and _sonCalisma is still set
            // afterwards, so a failed refresh also restarts the interval.
            _gunluk.LogWarning("Lisans sinyali işlenemedi: {Neden}", ex.Message);
        }
    }
}
