/*
 * Final exception handler. It logs the exception with the request path, then, if the response has
 * not started, writes a ProblemDetails JSON body whose status, title and detail come from
 * MellanexResultDto.Set.
 */
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Global.Error.Handling.ExceptionHandlers;

/// <summary>
/// Any exception left by the other handlers becomes a problem reply, as MellanexController.Problem builds it.
/// </summary>
public sealed class MellanexExceptionHandler(ILogger<MellanexExceptionHandler> logger) : IExceptionHandler
{
    public async ValueTask<bool> TryHandleAsync(HttpContext httpContext, Exception exception, CancellationToken cancellationToken)
    {
        logger.LogError(exception, "Yakalanmamış hata: {Yol}", httpContext.Request.Path);
        // Once headers are sent, the status and body can no longer change, so the handler returns
        // false and leaves the exception to the rest of the pipeline.
        if (httpContext.Response.HasStarted)
            return false;

        var status = new MellanexResultDto().Set(exception);
        var problemDetails = new ProblemDetails { Detail = status.Detail, Title = status.Msg, Status = status.Code };

        // The status is set before writing, because WriteAsJsonAsync starts the response.
        httpContext.Response.StatusCode = status.Code;
        await httpContext.Response.WriteAsJsonAsync(problemDetails, cancellationToken);
        return true;
    }
}
