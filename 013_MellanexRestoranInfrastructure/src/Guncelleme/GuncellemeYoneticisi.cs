/*
 * Starts an update in the background only when GuncellemeDurumu grants the run, and exposes its
 * running flag and a snapshot of its state.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Infrastructure.Guncelleme;

/// <summary>Aynı anda tek güncelleme başlatır ve uygulayıcıyı arka planda kendi kapsamında çalıştırır.</summary>
public class GuncellemeYoneticisi(GuncellemeDurumu durum, IServiceScopeFactory kapsamUretici, ILogger<GuncellemeYoneticisi> gunluk)
    : IGuncellemeYoneticisi
{
    public bool SuruyorMu => durum.SuruyorMu;

    public bool Baslat(string surum, string indirmeAdresi, string dosyaHash)
    {
        if (!durum.Baslat(surum)) return false;
        // Fire-and-forget: Baslat returns true at once, and the work runs in its own scope with no
        // cancellation, so it outlives the request that started it.
        _ = Task.Run(async () =>
        {
            try
            {
                using var kapsam = kapsamUretici.CreateScope();
                await kapsam.ServiceProvider.GetRequiredService<GuncellemeUygulayici>().UygulaAsync(indirmeAdresi, dosyaHash, CancellationToken.None);
            }
            catch (Exception hata)
            {
                // Any failure from scope creation or the applier is logged and recorded, which
                // also frees the slot for the next run.
                gunluk.LogError(hata, "Güncelleme uygulanamadı: {Neden}", hata.Message);
                durum.HataVer(hata.Message);
            }
        });
        return true;
    }

    public GuncellemeDurumRes Durum() => durum.Oku();
}
