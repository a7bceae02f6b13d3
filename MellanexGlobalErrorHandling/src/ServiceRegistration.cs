using Microsoft.Extensions.DependencyInjection;
using Mellanex.Global.Error.Handling.ExceptionHandlers;

namespace Mellanex.Global.Error.Handling;

public static class ServiceRegistration
{
    /// <summary>
    /// UseExceptionHandler() needs ProblemDetails; the catch-all handler is added after the project's own handlers.
    /// </summary>
    public static void AddMellanexExceptionHandlers(this IServiceCollection services)
    {
        services.AddProblemDetails();
        services.AddExceptionHandler<MellanexExceptionHandler>();
    }
}
