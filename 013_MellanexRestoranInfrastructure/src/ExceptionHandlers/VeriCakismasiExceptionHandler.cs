/*
 * Turns database write conflicts from EF Core into 409 Conflict ProblemDetails responses with a
 * user-facing title. CakismaMesaji picks the title for three cases: optimistic concurrency
 * failures, and PostgreSQL unique and foreign-key violations that arrive through a
 * DbUpdateException. Every other exception yields null, and TryHandleAsync declines it by
 * returning false.
 */
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Npgsql;

namespace Mellanex.Restoran.Infrastructure.ExceptionHandlers;

public sealed class VeriCakismasiExceptionHandler : IExceptionHandler
{
    /// <summary>
    /// These are PostgreSQL SQLSTATE values compared against PostgresException.SqlState: 23505 is a
    /// unique violation and 23503 a foreign-key violation.
    /// </summary>
    private const string BenzersizlikIhlaliKodu = "23505";
    private const string YabanciAnahtarIhlaliKodu = "23503";

    private const string EszamanliGuncelleme =
        "Kayit baska bir islem tarafindan degistirildi. Sayfayi yenileyip tekrar deneyin.";

    private const string BenzersizlikIhlali = "Ayni kayit zaten mevcut.";
    private const string YabanciAnahtarIhlali = "Kayit baska kayitlarla iliskili oldugu icin bu islem yapilamaz.";

    private readonly ILogger<VeriCakismasiExceptionHandler> _logger;

    public VeriCakismasiExceptionHandler(ILogger<VeriCakismasiExceptionHandler> logger)
    {
        _logger = logger;
    }

    public async ValueTask<bool> TryHandleAsync(
        HttpContext httpContext,
        Exception exception,
        CancellationToken cancellationToken)
    {
        var mesaj = CakismaMesaji(exception);
        if (mesaj is null)
        {
            return false;
        }

        _logger.LogWarning(exception, "Veri cakismasi: {Yol}", httpContext.Request.Path);

        var problemDetails = new ProblemDetails
        {
            Title = mesaj,
            Status = StatusCodes.Status409Conflict
        };

        // When headers are already sent the 409 cannot be set, so the handler logs a second
        // warning and returns false.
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

    private static string? CakismaMesaji(Exception exception)
    {
        // This check comes first because DbUpdateConcurrencyException derives from
        // DbUpdateException. Placed later, it would be judged by its inner exception instead.
        if (exception is DbUpdateConcurrencyException)
        {
            return EszamanliGuncelleme;
        }

        if (exception is not DbUpdateException dbUpdateException)
        {
            return null;
        }

        // Only the direct inner exception is examined, so a PostgresException nested deeper, or a
        // DbUpdateException from another provider, is not handled here.
        if (dbUpdateException.InnerException is not PostgresException postgresException)
        {
            return null;
        }

        return postgresException.SqlState switch
        {
            BenzersizlikIhlaliKodu => BenzersizlikIhlali,
            YabanciAnahtarIhlaliKodu => YabanciAnahtarIhlali,
            _ => null
        };
    }
}
