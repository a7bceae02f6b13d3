/*
 * Prepares the restaurant database at startup as a hosted background task. It creates each
 * configured database, then in a new scope tries a pre-update backup and applies EF Core
 * migrations to RestoranDbContext. SemaHazirlikDurumu is marked ready only after migration
 * succeeds. A failed attempt is logged and retried after a wait that doubles up to a cap. The loop
 * ends on the first success or when the host cancels.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Saglik;

namespace Mellanex.Restoran.Persistence.Services;

//Uygulama ayağa kalkarken veritabanlarını oluşturur ve EF Core
//migration'larını uygular
public sealed class SemaKurulumServisi : BackgroundService
{
    private readonly IServiceProvider _servisSaglayici;
    private readonly IConfiguration _yapilandirma;
    private readonly ILogger<SemaKurulumServisi> _gunluk;

    public SemaKurulumServisi(IServiceProvider servisSaglayici, IConfiguration yapilandirma,
        ILogger<SemaKurulumServisi> gunluk)
    {
        _servisSaglayici = servisSaglayici;
        _yapilandirma = yapilandirma;
        _gunluk = gunluk;
    }

    //Kurulum başarısız olursa artan bir bekleyişle tekrar denenir
    protected override async Task ExecuteAsync(CancellationToken iptalJetonu)
    {
        TimeSpan bekleme = TimeSpan.FromSeconds(SemaSabitleri.IlkBeklemeSaniye);
        while (!iptalJetonu.IsCancellationRequested)
        {
            if (await KurulumuDeneAsync(iptalJetonu))
            {
                // Success ends ExecuteAsync, so the service does no further work for the rest of
                // the host's lifetime.
                return;
            }

            try
            {
                await Task.Delay(bekleme, iptalJetonu);
            }
            catch (OperationCanceledException)
            {
                // The host cancelled during the wait; leaving the loop without rethrowing lets
                // shutdown go ahead without an error.
                break;
            }

            // The wait grows only after a failed attempt and a completed wait, so the first retry
            // uses the initial delay.
            bekleme = SonrakiBekleme(bekleme);
        }
    }

    //Tek kurulum denemesi; başarılıysa sağlık durumu hazir olarak işaretlenir
    private async Task<bool> KurulumuDeneAsync(CancellationToken iptalJetonu)
    {
        try
        {
            await VeritabanlariniOlusturAsync(iptalJetonu);

            // A new scope per attempt gives each try its own DbContext, which is disposed when the
            // attempt ends, even on failure.
            using (IServiceScope kapsam = _servisSaglayici.CreateScope())
            {
                await RestoranSemasiniKurAsync(kapsam.ServiceProvider, iptalJetonu);
                SemaHazirlikDurumu.HazirIsaretle();
                _gunluk.LogInformation("Veritabani semasi hazir");
                return true;
            }
        }
        catch (Exception hata)
        {
            _gunluk.LogError(hata, "Veritabani semasi kurulamadi, yeniden denenecek");
            return false;
        }
    }

    private async Task VeritabanlariniOlusturAsync(CancellationToken iptalJetonu)
    {
        foreach (string baglantiAnahtari in SemaSabitleri.BaglantiAnahtarlari)
        {
            string? baglantiCumlesi = _yapilandirma[baglantiAnahtari];
            // Keys with a missing or blank value in configuration are skipped, so only configured
            // databases are created.
            if (!string.IsNullOrWhiteSpace(baglantiCumlesi))
            {
                await VeritabaniOlusturucu.OlusturAsync(baglantiCumlesi, iptalJetonu);
            }
        }
    }

    private static async Task RestoranSemasiniKurAsync(IServiceProvider saglayici, CancellationToken iptalJetonu)
    {
        RestoranDbContext baglam = saglayici.GetRequiredService<RestoranDbContext>();
        // The backup runs before MigrateAsync, and a backup failure other than host cancellation
        // does not stop the migration.
        await YedegiDeneAsync(saglayici, baglam, iptalJetonu);
        await baglam.Database.MigrateAsync(iptalJetonu);
    }

    //Yedek alınamazsa şema güncellemesi yine de sürdürülür; yedek 10 dakikayla sınırlıdır
    private static async Task YedegiDeneAsync(IServiceProvider saglayici, RestoranDbContext baglam,
        CancellationToken iptalJetonu)
    {
        using CancellationTokenSource sinir = CancellationTokenSource.CreateLinkedTokenSource(iptalJetonu);
        sinir.CancelAfter(TimeSpan.FromMinutes(SemaSabitleri.YedekEnCokDakika));

        try
        {
            // The linked token stops the backup at host cancellation or after YedekEnCokDakika
            // minutes, whichever comes first.
            await saglayici.GetRequiredService<GuncellemeOncesiYedekleyici>()
                .GerekirseYedekleAsync(baglam, sinir.Token);
        }
        catch (Exception hata) when (!iptalJetonu.IsCancellationRequested)
        {
            // Reached only when the host did not cancel, for example when the time limit fired. A
            // host cancellation passes through to KurulumuDeneAsync, which logs it and reports
            // failure.
            saglayici.GetRequiredService<ILogger<SemaKurulumServisi>>()
                .LogError(hata, "Güncelleme öncesi yedek alınamadı; şema güncellemesi yedeksiz sürdürülüyor");
        }
    }

    //Üstel artar, 30 sn'de sınırlanır
    private static TimeSpan SonrakiBekleme(TimeSpan bekleme)
    {
        TimeSpan yeni = bekleme + bekleme;
        TimeSpan sinir = TimeSpan.FromSeconds(SemaSabitleri.EnCokBeklemeSaniye);
        // Example: a 16-second wait doubles to 32 and is clipped to EnCokBeklemeSaniye if that
        // limit is lower.
        return yeni > sinir ? sinir : yeni;
    }
}
