/*
 * Polls each active marketplace platform on a fixed interval, stores incoming order packages as
 * new orders or advances the status of known ones, and publishes a POS event for each change.
 * Every round opens a fresh DI scope, so the database context, adapters and event service live for
 * one round only. Each setting is paired with the adapter for its platform. For each platform,
 * fetched packages are handled first, then the automation's pending step runs, and only after both
 * is the last-sync time moved forward and saved.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.PazarYeri;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Infrastructure.PazarYeri;

public class PazarYeriSenkronServisi : BackgroundService
{
    private readonly IServiceScopeFactory _scopeFactory;
    private readonly ILogger<PazarYeriSenkronServisi> _logger;
    /// <summary>
    /// Injected once into the service, not resolved per round, so it receives the scoped context
    /// and event service as arguments on every call.
    /// </summary>
    private readonly PazarYeriOtomasyonu _otomasyon;
    /// <summary>
    /// Look-back margin: with a last sync of 12:00 the fetch asks from 11:55, so packages near the
    /// boundary are fetched again. The repeats are caught by the existing-order lookup in
    /// PaketiIsleAsync.
    /// </summary>
    private static readonly TimeSpan GeriyeBakisPayi = TimeSpan.FromMinutes(5);

    public PazarYeriSenkronServisi(
        IServiceScopeFactory scopeFactory, PazarYeriOtomasyonu otomasyon,
        ILogger<PazarYeriSenkronServisi> logger)
    {
        _scopeFactory = scopeFactory;
        _logger = logger;
        _otomasyon = otomasyon;
    }


    /// <summary>
    /// The first round starts only after one full interval. Cancellation during the wait ends the
    /// method by throwing out of the loop condition, which is outside the try.
    /// </summary>
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        using var zamanlayici = new PeriodicTimer(TimeSpan.FromSeconds(PazarYeriSabitleri.SenkronAraligiSaniye));

        while (!stoppingToken.IsCancellationRequested
               && await zamanlayici.WaitForNextTickAsync(stoppingToken))
        {
            try
            {
                // A failed round is logged and the loop keeps going. Cancellation inside a round
                // returns instead.
                await SenkronTuruCalistirAsync(stoppingToken);
            }
            catch (OperationCanceledException)
            {
                return; // Servis kapanıyor
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Pazar yeri senkron turu basarisiz");
            }
        }
    }

    private async Task SenkronTuruCalistirAsync(CancellationToken stoppingToken)
    {
        // Disposed at the end of the round, so tracked entities do not pile up across rounds.
        using var scope = _scopeFactory.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<RestoranDbContext>();
        var adaptorler = scope.ServiceProvider.GetServices<IPazarYeriAdaptoru>().ToList();
        var olayYayinServisi = scope.ServiceProvider.GetRequiredService<IOlayYayinServisi>();

        // Aktif platform ayarları
        var ayarlar = await context.PazarYeriAyarlari
            .Where(w => w.RowIsActive && !w.RowIsDeleted)
            .ToListAsync(stoppingToken);

        foreach (var ayar in ayarlar)
        {
            // If no adapter matches, the platform is skipped and its last-sync time stays as it
            // was.
            var adaptor = adaptorler.Find(a => a.Platform == ayar.Platform);
            if (adaptor is null) continue;
            await PlatformuSenkronizeEtAsync(context, olayYayinServisi, adaptor, ayar, stoppingToken);
        }
    }

    private async Task PlatformuSenkronizeEtAsync(
        RestoranDbContext context, IOlayYayinServisi olayYayinServisi,
        IPazarYeriAdaptoru adaptor, PazarYeriAyar ayar, CancellationToken stoppingToken)
    {
        try
        {
            // This is null when the platform has never synced, and the null is passed on to the
            // adapter unchanged.
            DateTime? son = ayar.SonSenkronTarihi?.Subtract(GeriyeBakisPayi);
            var paketler = await adaptor.SiparisleriCekAsync(ayar, son, stoppingToken);

            foreach (var paket in paketler)
                await PaketiIsleAsync(context, olayYayinServisi, adaptor, ayar, paket);

            await _otomasyon.BekleyenleriHazirYapAsync(context, olayYayinServisi, adaptor, ayar, stoppingToken);

            // The time is set only once every package and the automation step have succeeded. If
            // anything throws first, the next round fetches the same window again.
            ayar.SonSenkronTarihi = DateTime.UtcNow;
            await context.SaveChangesAsync(stoppingToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Pazar yeri senkronu basarisiz: {Platform}", ayar.Platform);
            // Packages already saved stay saved. Pending changes, such as an unsaved status or
            // last-sync time, are detached so that a later platform's save in the same round does
            // not persist them.
            foreach (var giris in context.ChangeTracker.Entries()
                         .Where(e => e.State != EntityState.Unchanged).ToList())
                giris.State = EntityState.Detached;
        }
    }

    private async Task PaketiIsleAsync(RestoranDbContext context,
        IOlayYayinServisi olayYayinServisi, IPazarYeriAdaptoru adaptor, PazarYeriAyar ayar, PazarYeriPaket paket)
    {
        var platform = ayar.Platform;
        // Matched on platform plus package id, ignoring soft-deleted rows, so a package fetched
        // again updates the existing order instead of adding a second one.
        var mevcut = await context.PazarYeriSiparisleri
            .FirstOrDefaultAsync(w => w.Platform == platform && w.PaketId == paket.PaketId && !w.RowIsDeleted);

        if (mevcut is null)
        {
            var yeni = await YeniSiparisEkleAsync(context, olayYayinServisi, platform, paket);
            // CancellationToken.None here and below lets an order that has already been picked up
            // finish its save and follow-up even during shutdown.
            await _otomasyon.YeniSiparisiIsleAsync(context, olayYayinServisi, adaptor, ayar, yeni, CancellationToken.None);
            return;
        }

        // If the transition check rejects the incoming status, nothing is saved and no event is
        // published.
        if (!Mellanex.Restoran.Domain.Hesaplamalar.PazarYeriDurumGecisi.GuncellenmeliMi(mevcut.Durum, paket.Durum))
            return;

        mevcut.Durum = paket.Durum;
        // The version goes up by one on each accepted status change.
        mevcut.Versiyon++;

        // Each package is saved on its own, so earlier packages stay saved if a later one fails.
        await context.SaveChangesAsync(CancellationToken.None);
        await olayYayinServisi.YayinlaAsync(
            OlayKanal.Pos, "PazarYeriSiparis", mevcut.Id,
            "PazarYeriSiparisiGuncellendi",
            new { mevcut.Id, mevcut.Platform, mevcut.SiparisNo, mevcut.Durum });
    }

    private static async Task<PazarYeriSiparis> YeniSiparisEkleAsync(
        RestoranDbContext context, IOlayYayinServisi olayYayinServisi,
        PazarYeriPlatform platform, PazarYeriPaket paket)
    {
        var siparis = new PazarYeriSiparis
        {
            Platform = platform,
            PaketId = paket.PaketId,
            SiparisNo = paket.SiparisNo,
            KaynakUygulama = paket.KaynakUygulama,
            Durum = paket.Durum,
            TeslimatModeli = paket.TeslimatModeli,
            MusteriAdi = paket.MusteriAdi,
            MusteriTelefonu = paket.MusteriTelefonu,
            AramaKodu = paket.AramaKodu,
            TeslimatAdresi = paket.TeslimatAdresi,
            MusteriNotu = paket.MusteriNotu,
            KalemOzeti = paket.KalemOzeti,
            ToplamTutar = paket.ToplamTutar,
            TeslimatTutari = paket.TeslimatTutari,
            OdemeYontemi = paket.OdemeYontemi,
            HamVeri = paket.HamVeri,
            SiparisTarihi = paket.SiparisTarihi
        };
        // The order is saved before publishing, so the event and the automation step receive a
        // persisted order.
        await context.PazarYeriSiparisleri.AddAsync(siparis);
        await context.SaveChangesAsync();
        await olayYayinServisi.YayinlaAsync(
            OlayKanal.Pos, "PazarYeriSiparis", siparis.Id, "PazarYeriSiparisiGeldi",
            new { siparis.Id, siparis.Platform, siparis.SiparisNo, siparis.ToplamTutar, siparis.KalemOzeti, siparis.Durum });
        return siparis;
    }
}
