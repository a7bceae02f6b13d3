/*
 * Exposes the commercial document service over HTTP under api/TicariBelgeler. Reads carry no role
 * restriction, while create, update, delete, approve, cancel and convert all carry RolKisiti. Each
 * action takes its input from the route, the query string or the body, awaits exactly one call on
 * the injected service and passes whatever comes back to MellanexResult. The controller keeps no
 * state beyond that one service reference, so its actions do not depend on each other or on call
 * order.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Every action needs the "Mellanex" authentication scheme and the commercial licence module. Write
/// actions also require the Admin role through RolKisiti.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes="Mellanex")]
[ModulKisiti(LisansModulu.Muhasebe)]
public class TicariBelgelerController : MellanexController
{
    /// <summary>
    /// One service handles every document operation. Each action hands its result to
    /// MellanexResult, so the mapping from result to HTTP response stays in one place.
    /// </summary>
    private readonly ITicariBelgeServisi _ticariBelgeServisi;

    /// <summary>
    /// Receives the service from dependency injection, and every action below uses only this
    /// instance.
    /// </summary>
    public TicariBelgelerController(ITicariBelgeServisi servis)
    {
        _ticariBelgeServisi = servis;
    }

    /// <summary>
    /// ARAMA SORGUSU
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<Mellanex.Restoran.Application.Dtos.Responses.TicariBelgeRes> queryOptions)
    {
        // The OData options are bound from the query string and the controller applies none of
        // them itself; they are handed whole to GetAllAsync.
        var sonuc = await _ticariBelgeServisi.GetAllAsync(queryOptions);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Get By Id
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Getir([FromRoute] Guid id)
    {
        // The id must parse as a Guid. A value such as "abc" fails model binding, and under
        // [ApiController] the request is answered with 400 before the service is called.
        var sonuc = await _ticariBelgeServisi.GetByIdAsync(id);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Shares the "Id ile getir" definition with Getir, so a caller allowed to fetch a document by
    /// id may also call this route.
    /// </summary>
    [HttpGet("{id}/tedarik-kontrol")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "TicariBelgeler")]
    public async Task<ActionResult> TedarikKontrol([FromRoute] Guid id)
    {
        var sonuc = await _ticariBelgeServisi.TedarikKontroluAsync(id);
        return MellanexResult(sonuc);
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Olustur([FromBody] TicariBelgeReq req)
    {
        var sonuc = await _ticariBelgeServisi.OlusturAsync(req);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Adisyondan ticari belge olusturur.
    /// </summary>
    [HttpPost("adisyondan-fatura")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "TicariBelgeler")]
    public async Task<ActionResult> AdisyondanFatura([FromBody] AdisyondanFaturaReq req)
    {
        // Only AdisyonId and CariId are read from the body, and they are passed to the service as
        // two separate arguments.
        var sonuc = await _ticariBelgeServisi.AdisyondanFaturaOlusturAsync(req.AdisyonId, req.CariId);
        return MellanexResult(sonuc);
    }

    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] TicariBelgeReq req)
    {
        var sonuc = await _ticariBelgeServisi.GuncelleAsync(id, req);
        return MellanexResult(sonuc);
    }

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Sil([FromRoute] Guid id)
    {
        var sonuc = await _ticariBelgeServisi.SilAsync(id);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Belgeyi onaylar.
    /// </summary>
    [HttpPost("{id}/onayla")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Belge onayla", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Onayla([FromRoute] Guid id)
    {
        var sonuc = await _ticariBelgeServisi.OnaylaAsync(id);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Belgeyi verilen nedenle iptal eder.
    /// </summary>
    [HttpPost("{id}/iptal")]
    [RolKisiti(PersonelRol.Yonetici)]
    [IslemYetkisi("islem.belge-iptal")]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Belge iptal", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Iptal([FromRoute] Guid id, [FromBody] BelgeIptalReq req)
    {
        // A missing body or a null Neden both become an empty string, so the service never
        // receives null here. This is the only action that also carries IslemYetkisi, with
        // "islem.belge-iptal".
        var sonuc = await _ticariBelgeServisi.IptalAsync(id, req?.Neden ?? string.Empty);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Belgeyi donusturur.
    /// </summary>
    [HttpPost("{id}/donustur")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Belge onayla", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Donustur([FromRoute] Guid id)
    {
        // Registered under the "Belge onayla" definition, the same one Onayla uses, so a
        // permission granted for approving also covers this route.
        var sonuc = await _ticariBelgeServisi.DonusturAsync(id);
        return MellanexResult(sonuc);
    }

    /// <summary>Tarama ekraninin verisi.</summary>
    [HttpGet("{id}/tarama")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "TicariBelgeler")]
    public async Task<ActionResult> Tarama([FromRoute] Guid id)
    {
        var sonuc = await _ticariBelgeServisi.TaramaGetirAsync(id);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// ASP.NET Core route matching ranks the literal "stok-durum" segment above the "{id}"
    /// parameter, so GET api/TicariBelgeler/stok-durum reaches this action rather than Getir.
    /// </summary>
    [HttpGet("stok-durum")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "TicariBelgeler")]
    public async Task<ActionResult> StokDurum()
    {
        var sonuc = await _ticariBelgeServisi.StokDurumuAsync();
        return MellanexResult(sonuc);
    }
}

/// <summary>
/// Body for the cancel action. Neden starts as an empty string, so a body that omits it still
/// yields a non-null value.
/// </summary>
public class BelgeIptalReq
{
    public string Neden { get; set; } = string.Empty;
}
