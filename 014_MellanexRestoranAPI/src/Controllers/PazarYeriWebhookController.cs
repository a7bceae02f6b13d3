/*
 * Accepts Yemeksepeti order webhooks without the normal auth scheme and authenticates each call
 * against the webhook secret stored in the active, non-deleted Yemeksepeti settings row. The flow
 * returns 404 when no such row or secret exists, then 401 on a header mismatch, then 400 when the
 * body yields no order or no package id. Otherwise it converts the JSON to a package and tries to
 * replace it with a fetched detail version. It then hands the result to the marketplace order
 * service and returns 200.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.PazarYeri;
using Mellanex.Restoran.Persistence.Contexts;
namespace Mellanex.Restoran.API.Controllers;
[Route("api/[controller]")]
[ApiController]
public class PazarYeriWebhookController:ControllerBase
{
    private readonly RestoranDbContext _context;
    private readonly IPazarYeriSiparisServisi _pazarYeriSiparisServisi;
    private readonly YemeksepetiAdaptoru _yemeksepetiAdaptoru;
    public PazarYeriWebhookController(RestoranDbContext context,IPazarYeriSiparisServisi pazarYeriSiparisServisi,YemeksepetiAdaptoru yemeksepetiAdaptoru)
    {
        _context=context;_pazarYeriSiparisServisi=pazarYeriSiparisServisi;_yemeksepetiAdaptoru=yemeksepetiAdaptoru;
    }
    [HttpPost("yemeksepeti")][AllowAnonymous]
    public async Task<IActionResult> Yemeksepeti()
    {
        var ayar=await _context.PazarYeriAyarlari.FirstOrDefaultAsync(w=>w.Platform==PazarYeriPlatform.Yemeksepeti&&w.RowIsActive&&!w.RowIsDeleted);
        if(ayar==null||string.IsNullOrWhiteSpace(ayar.WebhookGizliAnahtari))return NotFound();
        // The secret check runs before the body is read, so an unauthenticated call never reaches
        // parsing.
        if(!GizliAnahtarEslesiyorMu(ayar.WebhookGizliAnahtari))return Unauthorized();
        // A payload wrapped as {"order": {...}} is unwrapped; any other shape is treated as the
        // order itself.
        var govde=await GovdeyiOkuAsync();var koku=JsonNode.Parse(govde);var siparis=koku?["order"]??koku;if(siparis==null)return BadRequest();
        var paket=YemeksepetiAdaptoru.PaketeCevir(siparis);
        if(string.IsNullOrWhiteSpace(paket.PaketId))return BadRequest();
        // Enrichment is best effort: the result is still processed when the detail fetch fails.
        paket=await DetayIleZenginlestirAsync(ayar,paket);
        await _pazarYeriSiparisServisi.DisPaketIsleAsync(PazarYeriPlatform.Yemeksepeti,paket);
        return Ok();
    }
    /// <summary>
    /// Falls back to the webhook-built package when the adapter returns null or throws; the
    /// request-abort token cancels the fetch if the caller disconnects.
    /// </summary>
    private async Task<PazarYeriPaket> DetayIleZenginlestirAsync(Domain.Entities.PazarYeriAyar ayar,PazarYeriPaket paket){try{return await _yemeksepetiAdaptoru.SiparisDetayiGetirAsync(ayar,paket.PaketId,HttpContext.RequestAborted)??paket;}catch{return paket;}}
    /// <summary>
    /// Buffering plus rewinding before and after the read leaves the body readable again for
    /// anything later in the pipeline; leaveOpen keeps disposing the reader from closing the
    /// request stream.
    /// </summary>
    private async Task<string> GovdeyiOkuAsync(){Request.EnableBuffering();if(Request.Body.CanSeek)Request.Body.Position=0;using var okuyucu=new StreamReader(Request.Body,Encoding.UTF8,leaveOpen:true);var icerik=await okuyucu.ReadToEndAsync();if(Request.Body.CanSeek)Request.Body.Position=0;return icerik;}
    private bool GizliAnahtarEslesiyorMu(string beklenen)
    {
        var alinan=Request.Headers.Authorization.ToString();
        if(string.IsNullOrWhiteSpace(alinan))return false;
        var alinanBayt=Encoding.UTF8.GetBytes(alinan);
        var duz=Encoding.UTF8.GetBytes(beklenen);
        // Two header forms are accepted: the bare secret, or Basic plus the Base64 of the secret;
        // for secret "abc" that is "Basic YWJj".
        var basic=Encoding.UTF8.GetBytes("Basic "+Convert.ToBase64String(Encoding.UTF8.GetBytes(beklenen)));
        return SabitZamanliEsitMi(alinanBayt,duz)||SabitZamanliEsitMi(alinanBayt,basic);
    }
    /// <summary>
    /// Lengths are compared first; equal-length inputs are then compared in time that does not
    /// depend on where the bytes differ.
    /// </summary>
    private static bool SabitZamanliEsitMi(byte[] birinci,byte[] ikinci)=>birinci.Length==ikinci.Length&&CryptographicOperations.FixedTimeEquals(birinci,ikinci);
}
