using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>
/// Süresi yaklaşan stok partilerini periyotla tarayıp SKT uyarı kayıtlarını üretir.
/// Tarama, bir servis scope'u içinde yapılır.
/// </summary>
public class SktUyariZamanlayici : BackgroundService
{
    private IServiceScopeFactory _kapsamUreteci;
    private ILogger<SktUyariZamanlayici> _gunluk;

    public SktUyariZamanlayici(IServiceScopeFactory kapsamUreteci,
                               ILogger<SktUyariZamanlayici> gunluk)
    {
        _kapsamUreteci = kapsamUreteci;
        _gunluk = gunluk;
    }

    /// <summary>
    /// İlk tarama kısa bir bekleme sonrası, sonra her aralıkta yapılır.
    /// </summary>
    protected override async Task ExecuteAsync(CancellationToken durdurmaIsareti)
    {
        await BekleAsync(StokSabitleri.SktIlkBekleme, durdurmaIsareti);

        // If shutdown cancels the first wait, BekleAsync returns normally and this check ends the
        // job without a scan.
        while (!durdurmaIsareti.IsCancellationRequested)
        {
            await TaraAsync(durdurmaIsareti);
            await BekleAsync(StokSabitleri.SktTaramaAraligi, durdurmaIsareti);
        }
    }

    /// <summary>
    /// Tek bir tarama turu; hata üretirse sonraki tura engel olmaz.
    /// </summary>
    private async Task TaraAsync(CancellationToken durdurmaIsareti)
    {
        try
        {
            // A new scope per scan lets scoped services such as the tracking service be resolved
            // from this singleton hosted service, and disposes them after each scan.
            using var kapsam = _kapsamUreteci.CreateScope();
            var sktServisi = kapsam.ServiceProvider
                .GetRequiredService<ISktTakipServisi>();
            await sktServisi.UyarilariTaraAsync(durdurmaIsareti);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _gunluk.LogWarning(ex, "SKT taraması tamamlanamadı");
        }
    }

    /// <summary>
    /// İptal sinyaliyle kesilebilen bekleme.
    /// </summary>
    private static async Task BekleAsync(TimeSpan sure, CancellationToken durdurmaIsareti)
    {
        try
        {
            // A cancelled delay is swallowed, so the caller sees a normal return and relies on the
            // loop check to stop.
            await Task.Delay(sure, durdurmaIsareti);
        }
        catch (OperationCanceledException)
        {
            // Uygulama kapanıyor; bekleme sonlanır.
        }
    }
}
