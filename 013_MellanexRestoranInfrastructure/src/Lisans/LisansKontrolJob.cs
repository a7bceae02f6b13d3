using Quartz;
using Mellanex.Restoran.Application.Abstractions.Lisans;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// Arka plan işi: önce işletme profilini yenilemeyi dener, ardından lisans durumunu
/// (<see cref="LisansDurumServisi"/>) yeniden hesaplatır.
/// </summary>
public class LisansKontrolJob : IJob
{
    private readonly LisansDurumServisi _lisansDurumServisi;
    private readonly IIsletmeProfilKaynagi _isletmeProfilKaynagi;

    public LisansKontrolJob(
        LisansDurumServisi lisansDurumServisi,
        IIsletmeProfilKaynagi isletmeProfilKaynagi)
    {
        _lisansDurumServisi = lisansDurumServisi;
        _isletmeProfilKaynagi = isletmeProfilKaynagi;
    }

    public async Task Execute(IJobExecutionContext context)
    {
        // Profile refresh runs first so the recalculation sees the newest profile when it is
        // available.
        await ProfiliYenilemeyiDeneAsync(context.CancellationToken);
        _lisansDurumServisi.Yenile();
    }

    private async Task ProfiliYenilemeyiDeneAsync(CancellationToken jeton)
    {
        try
        {
            await _isletmeProfilKaynagi.YenileAsync(jeton);
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown so a job shutdown stops the run before the license state is
            // recalculated.
            throw;
        }
        catch
        {
            // Profil yenilenemese bile elimizdeki son bilgiyle lisans durumu hesaplanmaya devam eder.
        }
    }
}
