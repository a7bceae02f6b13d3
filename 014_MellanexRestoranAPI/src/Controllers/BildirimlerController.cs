/*
 * Exposes notification-related HTTP endpoints under api/[controller], and hands each request to
 * IPersonelBildirimServisi or IPushBildirimServisi before wrapping the outcome with
 * MellanexResult. The controller keeps no state beyond the two injected services held in readonly
 * fields. Its only logic of its own is the blank check and trimming on the device token, and the
 * Durum action building its result from the push service's Etkin flag.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Bildirim;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class BildirimlerController : MellanexController
{
    private readonly IPersonelBildirimServisi _personelBildirimServisi;
    private readonly IPushBildirimServisi _pushBildirimServisi;

    public BildirimlerController(IPersonelBildirimServisi personelBildirimServisi,
        IPushBildirimServisi pushBildirimServisi)
    {
        _personelBildirimServisi = personelBildirimServisi;
        _pushBildirimServisi = pushBildirimServisi;
    }

    [HttpPost("cihaz-jetonu")]
    [YetkiDenetimiDisi]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Cihaz bildirim jetonu", Menu = "Bildirimler")]
    public async Task<ActionResult> CihazJetonu([FromBody] CihazJetonuReq istek)
    {
        var sonuc = new MellanexResultDto<bool>();
        // A null, empty or whitespace-only Jeton stops here with a BadRequest result, so the
        // service is never called; for example "   " is rejected rather than saved.
        if (string.IsNullOrWhiteSpace(istek.Jeton))
        {
            sonuc.Set(System.Net.HttpStatusCode.BadRequest, "Cihaz jetonu boş olamaz.");
            return MellanexResult(sonuc);
        }

        // The token is trimmed before saving, so " abc " is stored as "abc"; the request's abort
        // token is passed along with it.
        await _personelBildirimServisi.CihazJetonuKaydetAsync(istek.Jeton.Trim(), HttpContext.RequestAborted);
        // Result becomes true only after the awaited save returns; if the service throws, this
        // line is never reached.
        sonuc.Result = true;
        return MellanexResult(sonuc);
    }

    [HttpGet]
    [YetkiDenetimiDisi]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "Bildirimler")]
    public async Task<ActionResult> Listele()
    {
        // Nothing from the request is passed, so any narrowing to the caller happens inside
        // BenimkileriGetirAsync.
        var sonuc = await _personelBildirimServisi.BenimkileriGetirAsync();
        return MellanexResult(sonuc);
    }

    [HttpPost("okundu")]
    [YetkiDenetimiDisi]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Bildirimler")]
    public async Task<ActionResult> Okundu([FromBody] BildirimOkunduReq istek)
    {
        // Only istek.Id is forwarded, and the controller does no check on it.
        var sonuc = await _personelBildirimServisi.OkunduIsaretleAsync(istek.Id);
        return MellanexResult(sonuc);
    }

    [HttpGet("tercihler")]
    [YetkiDenetimiDisi]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Bildirim durumu", Menu = "Bildirimler")]
    public async Task<ActionResult> Tercihler()
    {
        var sonuc = await _personelBildirimServisi.TercihleriGetirAsync();
        return MellanexResult(sonuc);
    }

    [HttpPut("tercihler")]
    [YetkiDenetimiDisi]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Bildirimler")]
    public async Task<ActionResult> TercihleriKaydet([FromBody] List<BildirimTercihiReq> tercihler)
    {
        // The list is forwarded as bound, with no null or empty check here.
        var sonuc = await _personelBildirimServisi.TercihleriKaydetAsync(tercihler);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Unlike every other action in this controller, Durum carries no YetkiDenetimiDisi attribute.
    /// </summary>
    [HttpGet("durum")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Bildirim durumu", Menu = "Bildirimler")]
    public ActionResult Durum()
    {
        // Built synchronously from the Etkin property, with no awaited call and no request input.
        var sonuc = new MellanexResultDto<bool>
        {
            Result = _pushBildirimServisi.Etkin
        };
        return MellanexResult(sonuc);
    }
}
