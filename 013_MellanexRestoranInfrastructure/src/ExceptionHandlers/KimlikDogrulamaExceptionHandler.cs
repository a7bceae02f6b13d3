/*
 * Turns authentication failures into a 401 ProblemDetails response as an ASP.NET Core
 * IExceptionHandler. An exception counts as an authentication failure when its full type name
 * contains any entry of HataMesajlari.KimlikIstisnaAdlari. The handler declines every other
 * exception by returning false, so later handlers can try it.
 */
using System.Net;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Constants;

namespace Mellanex.Restoran.Infrastructure.ExceptionHandlers;

public sealed class KimlikDogrulamaExceptionHandler : IExceptionHandler
{
    private readonly ILogger<KimlikDogrulamaExceptionHandler> _logger;

    public KimlikDogrulamaExceptionHandler(ILogger<KimlikDogrulamaExceptionHandler> logger)
    {
        _logger = logger;
    }

    public async ValueTask<bool> TryHandleAsync(
        HttpContext httpContext,
        Exception exception,
        CancellationToken cancellationToken)
    {
        if (!KimlikHatasiMi(exception))
        {
            return false;
        }

        _logger.LogWarning(
            "Kimlik dogrulama basarisiz: {Yol}",
            httpContext.Request.Path);

        // Once headers are sent the status can no longer change, so the exception is left
        // unhandled; the warning above has already been logged.
        if (httpContext.Response.HasStarted)
        {
            return false;
        }

        var problemDetails = new ProblemDetails
        {
            Title = "Kullanıcı adı veya şifre hatalı.",
            Status = (int)HttpStatusCode.Unauthorized
        };

        httpContext.Response.Clear();
        httpContext.Response.StatusCode = problemDetails.Status.Value;
        await httpContext.Response.WriteAsJsonAsync(problemDetails, cancellationToken);
        return true;
    }

    private static bool KimlikHatasiMi(Exception exception)
    {
        var ad = exception.GetType().FullName ?? string.Empty;
        // Only the outer exception's own type is checked, with case-sensitive substring matching.
        // A matching exception carried only as an InnerException is therefore not recognised.
        return HataMesajlari.KimlikIstisnaAdlari.Any(desen => ad.Contains(desen, StringComparison.Ordinal));
    }
}
