using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Dtos.Lisans;

namespace Mellanex.Restoran.Infrastructure.Lisans;

/// <summary>
/// İşletme profilini arka planda sunucudan tazeleyen servis. Başarılı bir tazelemeden sonra saatte bir yenilenir;
/// başarısızlıkta ya da yalnız çevrimdışı kopya döndüğünde bekleme 10 saniyeden başlayıp 300 saniyeye kadar
/// ikiye katlanır.
/// </summary>
public class IsletmeProfilSenkronServisi : BackgroundService
{
    private readonly IIsletmeProfilKaynagi profilKaynagi;
    private readonly ILogger<IsletmeProfilSenkronServisi> gunluk;

    public IsletmeProfilSenkronServisi(
        IIsletmeProfilKaynagi profilKaynagi,
        ILogger<IsletmeProfilSenkronServisi> gunluk)
    {
        this.profilKaynagi = profilKaynagi;
        this.gunluk = gunluk;
    }

    /// <inheritdoc />
    protected override async Task ExecuteAsync(CancellationToken jeton)
    {
        var bekleme = 10;
        while (!jeton.IsCancellationRequested)
        {
            var profil = await DeneAsync(jeton);
            if (profil is not null && !profil.CevrimdisiKopyaMi)
            {
                // A full online profile is refreshed hourly, and a success resets the retry wait
                // to its starting value.
                await Task.Delay(TimeSpan.FromHours(1), jeton);
                bekleme = 10;
            }
            else
            {
                await Task.Delay(TimeSpan.FromSeconds(bekleme), jeton);
                // The wait goes 10, 20, 40, 80, 160 and then stays at 300 seconds; an offline copy
                // counts as a failure, so it also backs off.
                bekleme = Math.Min(bekleme * 2, 300);
            }
        }
    }

    private async Task<IsletmeProfilBilgisi?> DeneAsync(CancellationToken jeton)
    {
        try
        {
            return await profilKaynagi.YenileAsync(jeton);
        }
        catch (Exception hata) when (hata is not OperationCanceledException)
        {
            // Hata günlüğe yazılır; yeniden deneme döngüye bırakılır.
            gunluk.LogWarning("İşletme profili alınamadı, yerel kopya kullanılacak: {Neden}", hata.Message);
            // Cancellation is left to propagate so the host can stop the service; every other
            // error becomes null and takes the backoff branch.
            return null;
        }
    }
}
