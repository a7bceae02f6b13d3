/*
 * Runs the startup migrations once as a hosted background task. The migration services are
 * resolved in a new DI scope for each attempt and run one after another. Any failure other than a
 * shutdown cancellation is logged, and the whole sequence is retried after a wait that doubles up
 * to a cap. The loop ends on the first full success or when the stopping token is cancelled.
 */
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Guvenlik;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Mellanex.Restoran.Persistence.Services;

//Sunucu açılırken bir kez koşar; bitince biter, arkada bir iş parçacığı bırakmaz. Veritabanına
//ulaşamıyorsa (henüz hazır değilse) göçler artan aralıklarla yeniden denenir.
public class BaslangicGocServisi : BackgroundService
{
    private static readonly TimeSpan IlkBekleme = TimeSpan.FromSeconds(2);
    private static readonly TimeSpan EnCokBekleme = TimeSpan.FromSeconds(30);

    private readonly IServiceScopeFactory kapsamUreteci;
    private readonly ILogger<BaslangicGocServisi> gunluk;

    public BaslangicGocServisi(IServiceScopeFactory kapsamUreteci, ILogger<BaslangicGocServisi> gunluk)
    {
        this.kapsamUreteci = kapsamUreteci;
        this.gunluk = gunluk;
    }

    protected override async Task ExecuteAsync(CancellationToken durdurmaIsareti)
    {
        // The waits grow 2, 4, 8, 16 and then 30 seconds, and stay at 30 after that.
        TimeSpan bekleme = IlkBekleme;

        while (!durdurmaIsareti.IsCancellationRequested)
        {
            if (await GocuDeneAsync(durdurmaIsareti))
            {
                return;
            }

            await BeklemeyiUygulaAsync(bekleme, durdurmaIsareti);
            bekleme = SonrakiBekleme(bekleme);
        }
    }

    //Bitti mi (true) yoksa tekrar mı denenecek (false) bilgisini döner.
    private async Task<bool> GocuDeneAsync(CancellationToken durdurmaIsareti)
    {
        try
        {
            using IServiceScope kapsam = kapsamUreteci.CreateScope();

            // The steps run in this fixed order. An exception skips the remaining steps, and the
            // next attempt starts again from the first step, so earlier steps run again.
            await kapsam.ServiceProvider.GetRequiredService<MerkezSubeGocServisi>()
                .MerkezSubeyiGarantileAsync();
            await kapsam.ServiceProvider.GetRequiredService<ISubeDevralmaServisi>()
                .OzelMenusuOlmayanSubeleriDevralAsync();
            // This step gets the default token, so shutdown does not cancel it through a token.
            await kapsam.ServiceProvider.GetRequiredService<HassasVeriGocServisi>()
                .DuzMetinKayitlariSifreleAsync(default);
            await kapsam.ServiceProvider.GetRequiredService<MasaBaglantiGocServisi>()
                .KapanmisAdisyonBaglantilariniPasifleAsync();
            await kapsam.ServiceProvider.GetRequiredService<SiraGocServisi>()
                .TekrarlananSiralariDuzeltAsync();
            await kapsam.ServiceProvider.GetRequiredService<QrModulGocServisi>()
                .HizliSatisLisansinaTasiAsync();

            gunluk.LogInformation("Başlangıç göçleri tamamlandı");
            return true;
        }
        catch (OperationCanceledException) when (durdurmaIsareti.IsCancellationRequested)
        {
            return true;
        }
        catch (Exception ex)
        {
            // Any other error, such as an unreachable database, returns false so ExecuteAsync
            // waits and tries again.
            gunluk.LogWarning(ex, "Başlangıç göçleri yapılamadı, veritabanı beklenecek");
            return false;
        }
    }

    private static async Task BeklemeyiUygulaAsync(TimeSpan sure, CancellationToken durdurmaIsareti)
    {
        try
        {
            await Task.Delay(sure, durdurmaIsareti);
        }
        catch (OperationCanceledException)
        {
            //Program kapanırken bekleme iptal edilir; servis sonraki kontrolde çıkar.
        }
    }

    private static TimeSpan SonrakiBekleme(TimeSpan mevcut)
    {
        // The wait doubles and is capped at 30 seconds. From 16 seconds the next would be 32,
        // which becomes 30.
        TimeSpan sonraki = mevcut + mevcut;
        return sonraki > EnCokBekleme ? EnCokBekleme : sonraki;
    }
}
