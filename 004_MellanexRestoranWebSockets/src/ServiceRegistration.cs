/*
 * Registers the connection manager as a singleton, so the endpoint, the scoped broadcast service
 * and the heartbeat service all share one registry. It also configures the named "Mellanex" JWT
 * scheme to read the bearer token from the access_token query value, but only on WebSocket upgrade
 * requests.
 */
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Mellanex.Restoran.Application.Abstractions.Realtime;
using Mellanex.Restoran.WebSockets.Baglantilar;
using Mellanex.Restoran.WebSockets.Servisler;

namespace Mellanex.Restoran.WebSockets;

public static class ServiceRegistration
{
    public static void AddSoketServisleri(this IServiceCollection services)
    {
        services.AddSingleton<SoketBaglantiYoneticisi>();
        services.AddScoped<ICanliYayinServisi, CanliYayinServisi>();
        services.AddHostedService<SoketNabizServisi>();

        // Tarayici ozel baslik gonderemedigi icin soket isteginde JWT gorevliyi query string'den okuyoruz.
        services.Configure<JwtBearerOptions>("Mellanex", options =>
        {
            // ??= keeps an existing events object, but the assignment below replaces any
            // OnMessageReceived handler already set on it.
            options.Events ??= new JwtBearerEvents();
            options.Events.OnMessageReceived = context =>
            {
                if (context.HttpContext.WebSockets.IsWebSocketRequest)
                {
                    context.Token = context.Request.Query["access_token"];
                }

                return Task.CompletedTask;
            };
        });
    }
}
