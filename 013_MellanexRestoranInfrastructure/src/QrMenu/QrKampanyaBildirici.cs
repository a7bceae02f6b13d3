using Mellanex.Restoran.Application.Abstractions.QrMenu;

namespace Mellanex.Restoran.Infrastructure.QrMenu;

/// <summary>
/// Kampanya değişimini hafif bir jeton üzerinden duyurur: her değişimde mevcut
/// <see cref="CancellationTokenSource"/> iptal edilip yenisi açılır; dinleyenler her seferinde
/// güncel jetonu okuyarak yeni değişimleri yakalar.
/// </summary>
public sealed class QrKampanyaBildirici : IQrKampanyaBildirici
{
    private CancellationTokenSource _kaynak = new();

    public CancellationToken Jeton => _kaynak.Token;

    public void KampanyaDegisti()
    {
        // The swap is atomic, so concurrent calls each cancel a distinct source and none is
        // cancelled twice.
        var eski = Interlocked.Exchange(ref _kaynak, new CancellationTokenSource());
        // Cancelling wakes everyone holding the old token; new listeners already see the new one.
        eski.Cancel();
        eski.Dispose();
    }
}
