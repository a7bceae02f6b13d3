/*
 * A background service that prepares the auth database schema at startup and retries until it
 * succeeds or the host stops. Each attempt makes a fresh scope, gets an AuthDbContext, creates the
 * database if it is missing, or else adds missing tables or columns via SemaUzlastirici. A failed
 * attempt is logged and followed by a growing wait before the next try.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Mellanex.Auth.Persistence.Contexts;

namespace Mellanex.Restoran.API.Yetkilendirme;

public sealed class AuthSemaServisi : BackgroundService
{
    private readonly IServiceProvider _servisSaglayici;
    private readonly ILogger<AuthSemaServisi> _gunluk;

    public AuthSemaServisi(IServiceProvider servisSaglayici, ILogger<AuthSemaServisi> gunluk)
    {
        _servisSaglayici = servisSaglayici;
        _gunluk = gunluk;
    }

    protected override async Task ExecuteAsync(CancellationToken iptalJetonu)
    {
        TimeSpan bekleme = TimeSpan.FromSeconds(2);
        while (!iptalJetonu.IsCancellationRequested)
        {
            if (await KurulumuDeneAsync(iptalJetonu))
                return;

            try { await Task.Delay(bekleme, iptalJetonu); }
            catch (OperationCanceledException) { break; }

            // The wait doubles with a 30-second cap: 2, 4, 8, 16, then 30 seconds for each later
            // retry.
            bekleme = bekleme + bekleme > TimeSpan.FromSeconds(30) ? TimeSpan.FromSeconds(30) : bekleme + bekleme;
        }
    }

    private async Task<bool> KurulumuDeneAsync(CancellationToken iptalJetonu)
    {
        try
        {
            using IServiceScope kapsam = _servisSaglayici.CreateScope();
            AuthDbContext? baglam = kapsam.ServiceProvider.GetService<AuthDbContext>();
            // EnsureCreatedAsync returns false when the database already exists. Only then are
            // missing parts added. If no AuthDbContext is registered, the attempt still counts as
            // a success.
            if (baglam is not null && !await baglam.Database.EnsureCreatedAsync(iptalJetonu))
            {
                int eksikSayisi = await SemaUzlastirici.EksikleriEkleAsync(baglam, iptalJetonu);
                if (eksikSayisi > 0)
                    _gunluk.LogInformation("Kimlik şemasına {Sayi} eksik tablo/sütun eklendi", eksikSayisi);
            }

            _gunluk.LogInformation("Kimlik semasi hazir");
            return true;
        }
        catch (Exception hata)
        {
            _gunluk.LogWarning(hata, "Veritabani semasi kurulamadi, yeniden denenecek");
            return false;
        }
    }
}
