/*
 * Hides stock quantity fields from responses when the active staff member lacks the
 * "kapsam.stok-miktari" permission. Just before the result is written, an object result is
 * serialized into a JsonNode with the application's MVC JSON options. Each field named in
 * StokSabitleri.GizliMiktarAlanlari is then removed from every nested object and array, and the
 * node replaces the original value. Authorized callers and results that carry no object value pass
 * through unchanged.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// Stok miktarı alanlarını, "Stok miktarını gör" (kapsam.stok-miktari) yetkisi olmayan personele verme.
/// Sonuç JSON düğümüne çevrilir ve gizli miktar alanları her seviyede çıkarılır.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class StokMiktariGizleAttribute : Attribute, IAsyncResultFilter
{
    public async Task OnResultExecutionAsync(ResultExecutingContext context, ResultExecutionDelegate next)
    {
        // The permission lookup runs only for object results with a non-null value; for any other
        // result the short-circuit skips it and nothing is rewritten.
        if (context.Result is ObjectResult { Value: not null } sonuc && !await YetkiliMiAsync(context))
        {
            var opsiyonlar = context.HttpContext.RequestServices.GetRequiredService<IOptions<JsonOptions>>().Value.JsonSerializerOptions;
            // Serializing with the same options the output formatter uses makes property names
            // follow its naming policy, so the names in GizliMiktarAlanlari must match that
            // serialized form.
            var dugum = JsonSerializer.SerializeToNode(sonuc.Value, sonuc.Value.GetType(), opsiyonlar);

            Temizle(dugum);
            sonuc.Value = dugum;
            // DeclaredType is switched to JsonNode so the formatter writes the node rather than
            // treating it as the original response type.
            sonuc.DeclaredType = typeof(JsonNode);
        }

        await next.Invoke();
    }

    private static async Task<bool> YetkiliMiAsync(ResultExecutingContext context)
    {
        var servisler = context.HttpContext.RequestServices;
        PersonelRes? personel = await servisler.GetRequiredService<IAktifPersonelServisi>().GetirAsync();

        // With no active staff member the caller counts as authorized and the response is left
        // whole.
        if (personel is null)
        {
            return true;
        }

        return await servisler.GetRequiredService<IYetkiServisi>()
            .PersonelYetkiliMiAsync(personel.Rol, personel.RolTanimiId, "kapsam.stok-miktari");
    }

    private static void Temizle(JsonNode? dugum)
    {
        if (dugum is JsonObject nesne)
        {
            foreach (var alan in StokSabitleri.GizliMiktarAlanlari)
            {
                // Fields are removed before the children are walked, so a removed subtree is never
                // visited; the recursion also reaches objects inside arrays, such as each item of
                // a list response.
                nesne.Remove(alan);
            }

            foreach (var (_, cocuk) in nesne)
            {
                Temizle(cocuk);
            }
        }
        else if (dugum is JsonArray liste)
        {
            foreach (var eleman in liste)
            {
                Temizle(eleman);
            }
        }
    }
}
