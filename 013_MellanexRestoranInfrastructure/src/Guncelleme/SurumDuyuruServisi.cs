using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.Guncelleme;

/// <summary>
/// Açılıştan 30, 90 ve 300 saniye sonra sürüm durumunu sorar (önbelleği doldurur); sunucu yanıt verince yeni sürümü
/// günlüğe duyurur ve durur. Lisans anahtarı yoksa SurumServisi sunucuya gitmez.
/// </summary>
public class SurumDuyuruServisi(IServiceScopeFactory kapsamUretici, ILogger<SurumDuyuruServisi> gunluk) : BackgroundService
{
    protected override async Task ExecuteAsync(CancellationToken jeton)
    {
        foreach (var saniye in SurumSabitleri.DuyuruGecikmeleriSaniye)
        {
            await Task.Delay(TimeSpan.FromSeconds(saniye), jeton);
            using var kapsam = kapsamUretici.CreateScope();
            var durum = (await kapsam.ServiceProvider.GetRequiredService<ISurumServisi>().DurumAsync()).Result;
            if (durum?.SonSurum is null) continue;
            if (durum.GuncellemeVarMi)
                gunluk.LogInformation("Yeni sürüm yayında: {Surum} (kurulu {Mevcut})", durum.SonSurum, durum.MevcutSurum);
            return;
        }
    }
}
