/*
 * Replaces the action with a 400 response when model binding or validation left errors. The body
 * is a dictionary holding a title built from every error message, the status code, and one entry
 * per failing field key listing that field's messages. Valid requests go straight to the action.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// Model doğrulaması başarısız olduğunda 400 yanıtını kullanıcı diliyle üretir: başlık eksik ya da
/// geçersiz alanların adını söyler, her alanın hata mesajları ayrıca listelenir.
/// </summary>
public class ValidationFilter : IAsyncActionFilter
{
    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        if (context.ModelState.IsValid)
        {
            await next.Invoke();
            return;
        }

        // Entries with a null value or no errors are dropped, so only failing fields appear.
        var alanlar = context.ModelState.Where(w => w.Value?.Errors.Count > 0).ToList();

        var problem = new Dictionary<string, object?>
        {
            ["title"] = BaslikUret(alanlar),
            ["status"] = StatusCodes.Status400BadRequest,
        };

        foreach (var (alan, girdi) in alanlar)
        {
            problem[alan] = girdi.Errors.Select(s => s.ErrorMessage);
        }

        context.Result = new BadRequestObjectResult(problem);
    }

    private static string BaslikUret(IEnumerable<KeyValuePair<string, ModelStateEntry>> alanlar)
    {
        var mesajlar = alanlar
            .SelectMany(a => a.Value.Errors
                .Select(e => MesajCoz(a.Key, e.ErrorMessage)))
            .Distinct();

        // Duplicate messages are removed before joining, so two errors that both map to "İstek
        // gövdesi okunamadı." appear once in the title.
        return "Eksik veri: " + string.Join(" · ", mesajlar);
    }

    private static string MesajCoz(string alan, string mesaj)
    {
        // The comparison ignores case, so both "req" and "Req" give the body-unreadable message.
        if (alan.Equals("req", StringComparison.OrdinalIgnoreCase))
        {
            return "İstek gövdesi okunamadı.";
        }

        if (alan.StartsWith("$.", StringComparison.Ordinal))
        {
            // A JSON path key such as "$.fiyat" becomes "fiyat alanı eksik ya da geçersiz.", and
            // the binder's own message is ignored.
            var alanAdi = alan["$.".Length..];
            return $"{alanAdi} alanı eksik ya da geçersiz.";
        }

        if (!string.IsNullOrWhiteSpace(mesaj))
        {
            return mesaj;
        }

        return $"{alan} alanı eksik ya da geçersiz.";
    }
}
