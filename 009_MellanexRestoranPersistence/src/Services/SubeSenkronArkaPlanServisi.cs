using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Senkron;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>Şube modunda periyodik merkez senkronu. Tetikleyicide hemen, değilse aralık dolunca çalışır.
/// Her turda yeni bir DI kapsamı açılır.</summary>
public class SubeSenkronArkaPlanServisi : BackgroundService
{
    private readonly IServiceScopeFactory kapsamUretici;
    private readonly SenkronTetikleyici tetikleyici;
    private readonly ILogger<SubeSenkronArkaPlanServisi> gunluk;

    public SubeSenkronArkaPlanServisi(
        IServiceScopeFactory kapsamUretici,
        SenkronTetikleyici tetikleyici,
        ILogger<SubeSenkronArkaPlanServisi> gunluk)
    {
        this.kapsamUretici = kapsamUretici;
        this.tetikleyici = tetikleyici;
        this.gunluk = gunluk;
    }

    /// <summary>
    /// Runs until the host cancels; each pass picks its wait from how the last pass ended, so a
    /// failure retries after the shorter delay instead of the full interval.
    /// </summary>
    protected override async Task ExecuteAsync(CancellationToken jeton)
    {
        while (!jeton.IsCancellationRequested)
        {
            // Başarılı turda normal aralık; hatalı turda kısa bekleme.
            TimeSpan sonraki = await TurAtAsync(jeton)
                ? SenkronSabitleri.Aralik
                : SenkronSabitleri.HataSonrasiBekleme;

            // A true result means a local change triggered the wait early; the short delay then
            // lets closely spaced changes land before the next pass.
            if (await tetikleyici.BekleAsync(sonraki, jeton))
            {
                // Tetiklendiyse turdan önce kısa bir gecikme beklenir.
                await Task.Delay(SenkronSabitleri.TetikGecikmesi, jeton);
            }
        }
    }

    private async Task<bool> TurAtAsync(CancellationToken jeton)
    {
        try
        {
            // Zincirleme (en fazla 20 tur): eşitleme iş bildirdikçe art arda tur atılır,
            // bildirmeyince kesilir.
            int tur = 0;
            // Caps a pass at 20 rounds so a sync that keeps reporting pending work cannot hold the
            // loop forever.
            while (tur < SenkronSabitleri.ArdArdaEnCokTur)
            {
                using IServiceScope kapsam = kapsamUretici.CreateScope();
                ISubeSenkronServisi senkron = kapsam.ServiceProvider.GetRequiredService<ISubeSenkronServisi>();
                if (!await senkron.MerkezleEsitleAsync(jeton))
                {
                    break;
                }
                tur++;
            }
            return true;
        }
        catch (Exception ex) when (ex is not OperationCanceledException || !jeton.IsCancellationRequested)
        {
            gunluk.LogWarning("Merkezle eşitleme başarısız: {Neden}", ex.Message);
            return false; // hata pes etmeden bir sonraki periyotta yeniden denenir
        }
    }
}
