using FluentValidation;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Restoran.Application;

/// <summary>
/// Uygulama katmanına ait servislerin Dependency Injection kayıtlarını içerir.
/// </summary>
public static class ServiceRegistiration
{
    /// <summary>
    /// Uygulama katmanı servislerini DI konteynerine ekler.
    /// Bu katmandaki tüm validator'lar scoped olarak kaydedilir.
    /// </summary>
    public static void AddApplicationServices(this IServiceCollection services)
    {
        // Scans this assembly, so a new validator class added here is registered without editing
        // this method.
        services.AddValidatorsFromAssembly(typeof(ServiceRegistiration).Assembly);
    }
}
