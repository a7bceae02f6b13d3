/*
 * Maps failures from calls to the QR menu server onto HTTP error responses. DurumKoduCoz decides
 * both whether the exception is handled and which status and title to use. A null status makes
 * TryHandleAsync return false so the next handler can try. Handled exceptions are logged with
 * their stack trace before the response state is checked.
 */
using System.Net;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Infrastructure.QrMenu;

namespace Mellanex.Restoran.Infrastructure.ExceptionHandlers;

/// <summary>
/// QR menü sunucu hatalarını RFC 7807 formatında HTTP yanıtına dönüştürür.
/// </summary>
public sealed class QrMenuSunucuExceptionHandler : IExceptionHandler
{
    private readonly ILogger<QrMenuSunucuExceptionHandler> _logger;

    public QrMenuSunucuExceptionHandler(ILogger<QrMenuSunucuExceptionHandler> logger)
    {
        _logger = logger;
    }

    public async ValueTask<bool> TryHandleAsync(
        HttpContext httpContext,
        Exception exception,
        CancellationToken cancellationToken)
    {
        var durumKodu = DurumKoduCoz(exception, out var mesaj);
        if (durumKodu is null)
        {
            return false;
        }

        _logger.LogWarning(
            exception,
            "QR menü sunucusu hata döndü: {Yol} - {Mesaj}",
            httpContext.Request.Path,
            mesaj);

        var problemDetails = new ProblemDetails
        {
            Title = mesaj,
            Status = (int)durumKodu.Value
        };

        // Once headers are sent the status is fixed, so the handler logs a second warning and
        // declines.
        if (httpContext.Response.HasStarted)
        {
            _logger.LogWarning(
                "Yanit baslamis oldugu icin hata govdesi yazilamadi: {Yol}",
                httpContext.Request.Path);
            return false;
        }

        httpContext.Response.Clear();
        httpContext.Response.StatusCode = problemDetails.Status.Value;
        await httpContext.Response.WriteAsJsonAsync(problemDetails, cancellationToken);
        return true;
    }

    private static HttpStatusCode? DurumKoduCoz(Exception exception, out string mesaj)
    {
        // A QrMenuSunucuHatasi carries its own status code and message, which pass straight
        // through to the response.
        if (exception is QrMenuSunucuHatasi hata)
        {
            mesaj = hata.Message;
            return hata.DurumKodu;
        }

        // Connection failures and HttpClient timeouts surface as these types. Any
        // TaskCanceledException that reaches this handler becomes a 502 with a fixed title,
        // whatever its source.
        if (exception is HttpRequestException or TaskCanceledException)
        {
            mesaj = "QR menü sunucusuna ulaşılamadı";
            return HttpStatusCode.BadGateway;
        }

        mesaj = string.Empty;
        return null;
    }
}
