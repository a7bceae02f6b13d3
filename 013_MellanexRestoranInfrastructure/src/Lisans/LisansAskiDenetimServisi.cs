/*
 * Background loop that refreshes the profile after each wait, but only while the licence status is
 * suspended. The refresh itself sets or clears the suspension.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Lisans askıdayken 3 dakikada bir profili sunucudan tazeler; askı kalkmışsa profil servisi kaydı temizler.
/// Askı yoksa sunucuya gitmez.
/// </summary>
public class LisansAskiDenetimServisi(
    LisansDurumServisi lisansDurumu,
    IIsletmeProfilKaynagi profilKaynagi,
    ILogger<LisansAskiDenetimServisi> gunluk) : BackgroundService
{
    protected override async Task ExecuteAsync(CancellationToken jeton)
    {
        while (!jeton.IsCancellationRequested)
        {
            // The loop waits first, so the first check happens one interval after start;
            // cancellation here ends the loop with OperationCanceledException.
            await Task.Delay(LisansSabitleri.AskiDenetimAraligi, jeton);
            if (lisansDurumu.Durum.Kod != LisansDurumKodu.AskiyaAlindi) continue;
            try
            {
                await profilKaynagi.YenileAsync(jeton);
            }
            catch (Exception hata) when (hata is not OperationCanceledException)
            {
                // Other errors are logged, and the loop continues with the next interval.
                gunluk.LogWarning(LisansSabitleri.AskiDenetimiBasarisizLog, hata.Message);
            }
        }
    }
}
