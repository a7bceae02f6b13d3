using Mellanex.Restoran.Application.Abstractions.MobilKopru;

namespace Mellanex.Restoran.Infrastructure.MobilKopru;

/// <summary>
/// Koprü kaydı değiştiğinde dinlemekte olan MobilKopruTunelServisi'ni
/// kopup yeni kimlik ve sunucu adresiyle tüneli yeniden kurmaya zorlar.
/// </summary>
public sealed class MobilKopruKayitBildirici : IMobilKopruKayitBildirici
{
    private CancellationTokenSource _kaynak = new();

    public CancellationToken Jeton => _kaynak.Token;

    public void KayitYenilendi()
    {
        // Swapping in a fresh source before cancelling means later readers of Jeton get a live
        // token; only holders of the old token are cancelled.
        CancellationTokenSource eski = Interlocked.Exchange(ref _kaynak, new CancellationTokenSource());
        eski.Cancel();
        eski.Dispose();
    }
}
