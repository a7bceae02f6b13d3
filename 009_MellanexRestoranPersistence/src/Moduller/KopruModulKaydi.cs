/*
 * Registers the mobile bridge and staff notification services as scoped, plus a named HTTP client.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Abstractions.MobilKopru;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>Mobil köprü ve bildirim modülü: mobil köprü + personel bildirimi.</summary>
public static class KopruModulKaydi
{
    public static IServiceCollection AddKopruModulu(this IServiceCollection services)
    {
        services.AddScoped<IMobilKopruServisi, MobilKopruServisi>();
        // Configures an IHttpClientFactory client named MobilKopruServisi; a consumer gets it by
        // calling CreateClient with exactly this name.
        services.AddHttpClient("MobilKopruServisi");
        services.AddScoped<IPersonelBildirimServisi, PersonelBildirimServisi>();
        return services;
    }
}
