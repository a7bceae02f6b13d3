/*
 * Two startup extensions seed authorization data, each resolving its services in its own scope.
 * One passes the catalog's definitions and defaults to the permission service, and the other has
 * the role definition seed service install the default roles.
 */
using Microsoft.AspNetCore.Builder;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Yetki;

namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Yetki kataloğunu (<see cref="YetkiKatalogu"/>) veritabanına işler:
/// tanımlar ve varsayılanlar yetki servisine verilir.
/// </summary>
public static class RolYetkiSeeder
{
    public static async Task RolYetkileriniSeedle(this WebApplication uygulama)
    {
        using var kapsam = uygulama.Services.CreateScope();
        var katalog = kapsam.ServiceProvider.GetRequiredService<IYetkiKatalogu>();
        var yetkiServisi = kapsam.ServiceProvider.GetRequiredService<IYetkiServisi>();

        // Defaults exist only on the concrete YetkiKatalogu. If IYetkiKatalogu resolves to another
        // type, the method returns without seeding anything and without logging.
        if (katalog is not YetkiKatalogu katalogKodu)
        {
            return;
        }

        await yetkiServisi.VarsayilanlariKurAsync(katalog.Tanimlar, katalogKodu.Varsayilanlar);
    }

    /// <summary>
    /// Varsayılan rol tanımlarını rol tanımı seed servisiyle kurar.
    /// </summary>
    public static async Task VarsayilanRolleriSeedle(this WebApplication uygulama)
    {
        using var kapsam = uygulama.Services.CreateScope();
        var rolTanimiSeedServisi = kapsam.ServiceProvider
            .GetRequiredService<IRolTanimiSeedServisi>();

        await rolTanimiSeedServisi.VarsayilanRolleriKurAsync();
    }
}
