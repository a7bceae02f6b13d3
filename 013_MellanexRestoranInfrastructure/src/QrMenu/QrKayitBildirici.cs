/*
 * Each KayitYenilendi call swaps in a new token source, then cancels and disposes the old one,
 * waking every waiter holding the previous Jeton.
 */
using Mellanex.Restoran.Application.Abstractions.QrMenu;


namespace Mellanex.Restoran.Infrastructure.QrMenu;

public sealed class QrKayitBildirici : IQrKayitBildirici
{
    private CancellationTokenSource _kaynak = new();
    public CancellationToken Jeton => _kaynak.Token;

    public void KayitYenilendi()
    {
        var eskiKaynak = Interlocked.Exchange(ref _kaynak, new CancellationTokenSource());
        eskiKaynak.Cancel();
        eskiKaynak.Dispose();
    }
}
