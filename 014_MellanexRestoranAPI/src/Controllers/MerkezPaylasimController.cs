/*
 * Exposes the endpoints between the central server and its branches. Each endpoint hands its input
 * straight to IMerkezPaylasimServisi and wraps whatever comes back with MellanexResult. Four
 * endpoints are AllowAnonymous: Istek, Sablonlar, Durum and Paket. The other nine list, approve or
 * reject istekler and manage sablon definitions, and all of them carry
 * RolKisiti(PersonelRol.Yonetici) plus an AuthorizeDefinition under the MerkezPaylasim menu. The
 * controller keeps no state of its own beyond the service reference, so no call depends on an
 * earlier one.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Paylasim;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Library.Core.API.Controllers.Common;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Merkez paylaşımı REST uçları.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MerkezPaylasimController : Mellanex.Library.Core.API.Controllers.Common.MellanexController
{
    /// <summary>
    /// Single service instance resolved by DI; every endpoint in this controller delegates to it
    /// and wraps the result with MellanexResult.
    /// </summary>
    IMerkezPaylasimServisi st;

    /// <summary>
    /// The service arrives through constructor injection and is stored once; no endpoint creates or
    /// replaces it.
    /// </summary>
    public MerkezPaylasimController(IMerkezPaylasimServisi servis)
    {
        st = servis;
    }

    #region Merkez ⇄ şube

    /// <summary>
    /// Anonymous: branches call this without a Mellanex login, so the only identity is the branch
    /// license passed in the X-Sube-Lisansi header. A missing header arrives as null and is handed
    /// to the service as is.
    /// </summary>
    [HttpPost("istek")]
    [AllowAnonymous]
    public async Task<ActionResult> Istek([FromHeader(Name = "X-Sube-Lisansi")] string subeLisansi, [FromBody] PaylasimIstekReq req)
    {
        var obj = await st.IstekAlAsync(subeLisansi, req);
        return MellanexResult(obj);
    }

    /// <summary>
    /// The durum filter is optional. A request without it in the query string binds null, and
    /// IstekleriGetirAsync receives that null unchanged instead of a default PaylasimDurumu value.
    /// </summary>
    [HttpGet("istekler")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> Istekler([FromQuery] PaylasimDurumu? durum)
    {
        var obj = await st.IstekleriGetirAsync(durum);
        return MellanexResult(obj);
    }

    /// <summary>
    /// Only the route id is read, with no body. If istekId does not parse as a Guid, binding fails
    /// and [ApiController] answers 400 before OnaylaAsync runs.
    /// </summary>
    [HttpPost("istek/{istekId}/onayla")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Güncelle", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> Onayla([FromRoute] Guid istekId)
    {
        var obj = await st.OnaylaAsync(istekId);
        return MellanexResult(obj);
    }

    [HttpPost("istek/{istekId}/reddet")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Güncelle", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> Reddet([FromRoute] Guid istekId, [FromBody] PaylasimRedReq req)
    {
        // The null-conditional access means a missing req yields a null reason for ReddetAsync
        // rather than a NullReferenceException in the controller.
        var obj = await st.ReddetAsync(istekId, req?.Neden);
        return MellanexResult(obj);
    }

    /// <summary>
    /// This endpoint is anonymous and calls SablonlariGetirAsync. SablonTanimlari below needs
    /// RolKisiti(PersonelRol.Yonetici) and reads through the separate SablonTanimlariAsync.
    /// </summary>
    [HttpGet("sablonlar")]
    [AllowAnonymous]
    public async Task<ActionResult> Sablonlar()
    {
        var obj = await st.SablonlariGetirAsync();
        return MellanexResult(obj);
    }

    [HttpGet("sablon-tanimlari")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> SablonTanimlari()
    {
        var obj = await st.SablonTanimlariAsync();
        return MellanexResult(obj);
    }

    [HttpGet("sablon-semasi")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> SablonSemasi()
    {
        var obj = await st.SemaGetirAsync();
        return MellanexResult(obj);
    }

    /// <summary>
    /// The route segment is bound to the PaylasimTablosu enum, so it can be given as a member name
    /// or a number. A value that fails to bind is rejected with 400 by [ApiController] before
    /// KayitlariGetirAsync is reached.
    /// </summary>
    [HttpGet("sablon-kayitlari/{tablo}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> SablonKayitlari([FromRoute] PaylasimTablosu tablo)
    {
        var obj = await st.KayitlariGetirAsync(tablo);
        return MellanexResult(obj);
    }

    [HttpPost("sablon-tanimlari")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Adding, Definition = "Ekle", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> SablonEkle([FromBody] PaylasimSablonuReq req)
    {
        // SablonKaydetAsync serves both create and update. The null id here marks a new sablon,
        // while SablonGuncelle passes its route id to the same method.
        var obj = await st.SablonKaydetAsync(null, req);
        return MellanexResult(obj);
    }

    [HttpPut("sablon-tanimlari/{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> SablonGuncelle([FromRoute] Guid id, [FromBody] PaylasimSablonuReq req)
    {
        // This is the same service call as SablonEkle, except that the route id tells
        // SablonKaydetAsync which sablon the body is for.
        var obj = await st.SablonKaydetAsync(id, req);
        return MellanexResult(obj);
    }

    [HttpDelete("sablon-tanimlari/{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "MerkezPaylasim")]
    public async Task<ActionResult> SablonSil([FromRoute] Guid id)
    {
        var obj = await st.SablonSilAsync(id);
        return MellanexResult(obj);
    }

    [HttpGet("istek/{istekId}/durum")]
    [AllowAnonymous]
    public async Task<ActionResult> Durum([FromRoute] Guid istekId)
    {
        // This endpoint is anonymous and keyed only by the istek Guid, so any caller holding the
        // id reaches DurumGetirAsync. Unlike Istek, no X-Sube-Lisansi header is read here.
        var obj = await st.DurumGetirAsync(istekId);
        return MellanexResult(obj);
    }

    [HttpGet("paket/{token}")]
    [AllowAnonymous]
    public async Task<ActionResult> Paket([FromRoute] string token)
    {
        // The token route segment is the only input. It is not format-checked at this layer, so
        // PaketGetirAsync receives whatever string the route held.
        var obj = await st.PaketGetirAsync(token);
        return MellanexResult(obj);
    }

    #endregion
}
