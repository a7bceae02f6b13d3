using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.MobilKopru;

/// <summary>
/// Yönetici masasının arkaplan tüneli. Her kurulumda çalışır; ayar yokken lisans anahtarı varsa yönetici kaydını
/// <see cref="IMobilKopruServisi.MudurKaydiniGarantileAsync"/> ile garantiler. Döngünün kendisi
/// <see cref="MobilKopruTunelServisi"/> içindedir.
/// </summary>
public class MudurKopruTunelServisi : MobilKopruTunelServisi
{
    /// <summary>
    /// Only passes dependencies through to the base loop; the manager-specific behaviour lives in
    /// the overrides below.
    /// </summary>
    public MudurKopruTunelServisi(
        IServiceScopeFactory kapsamUreteci,
        IMobilKopruYayinci yayinci,
        IConfiguration yapilandirma,
        IHttpClientFactory istemciUreteci,
        IServer sunucu,
        IMobilKopruKayitBildirici kayitBildirici,
        ILogger<MobilKopruTunelServisi> gunluk)
        : base(kapsamUreteci, yayinci, yapilandirma, istemciUreteci, sunucu, kayitBildirici, gunluk)
    {
    }

    /// <inheritdoc />
    protected override KopruHedefi Hedef => KopruHedefi.Mudur;

    /// <summary>Yönetici tüneli her zaman çalışır.</summary>
    protected override Task<bool> CalismaliMiAsync() => Task.FromResult(true);

    /// <summary>
    /// Lisans anahtarı yoksa bir şey yapılmaz; varsa <see cref="IMobilKopruServisi.MudurKaydiniGarantileAsync"/>
    /// yönetici kaydını garantiler.
    /// </summary>
    protected override async Task AyarYokkenAsync()
    {
        try
        {
            // A fresh scope per call is needed because the tunnel service is long-lived while the
            // license and bridge services are resolved from the container each time.
            using var kapsam = KapsamUreteci.CreateScope();
            // With no usable license key there is nothing to register, so the step is skipped
            // quietly and the base loop comes back later.
            if (string.IsNullOrWhiteSpace(kapsam.ServiceProvider.GetRequiredService<ILisansAnahtarKaynagi>().Oku()))
            {
                return;
            }

            // Any failure here, including a missing service, is swallowed below, so one bad
            // attempt never stops the background tunnel.
            await kapsam.ServiceProvider.GetRequiredService<IMobilKopruServisi>().MudurKaydiniGarantileAsync();
        }
        catch (Exception)
        {
            // Hatalar sessizce yutulur.
        }
    }
}
