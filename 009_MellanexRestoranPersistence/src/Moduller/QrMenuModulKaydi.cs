/*
 * Registers the QR menu generators, QrModulGocServisi and the QR menu and QR order services, all
 * as scoped.
 */
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Persistence.Services;

namespace Mellanex.Restoran.Persistence.Moduller;

/// <summary>QR Menü modülü: menü/kampanya üreticileri + QR menü sipariş akışı.</summary>
public static class QrMenuModulKaydi
{
    public static IServiceCollection AddQrMenuModulu(this IServiceCollection services)
    {
        // These three concrete types have no interface binding, so they can only be resolved by
        // their class type.
        services.AddScoped<QrMenuKampanyaUreticisi>();
        services.AddScoped<QrModulGocServisi>();
        services.AddScoped<QrMenuPaketUreticisi>();
        services.AddScoped<IQrMenuServisi, QrMenuServisi>();
        services.AddScoped<IQrSiparisServisi, QrSiparisServisi>();
        return services;
    }
}
