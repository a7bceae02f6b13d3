/*
 * Exposes accounting endpoints under api/MuhasebeFisleri and passes each request's route, query or
 * body values, unchanged, to the injected IMuhasebeFisiServisi. Every action awaits one service
 * call and returns whatever MellanexResult, inherited from MellanexController, builds from the
 * service result. The only state is the service reference set in the constructor. Read actions
 * carry Reading definitions. Create, update and delete also require the Yonetici role, and
 * applying a period close additionally requires the "islem.donem-kapanis" operation permission.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Every action needs a sign-in through the "Mellanex" scheme, the Muhasebe license module and the
/// "muhasebe.fis" feature; the attributes on each method only narrow this further.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Muhasebe)]
[OzellikKisiti("muhasebe.fis")]
public class MuhasebeFisleriController : MellanexController
{
    /// <summary>
    /// Set once by the constructor and used by every action. ASP.NET Core creates controllers per
    /// request by default, so this reference is not shared across requests.
    /// </summary>
    IMuhasebeFisiServisi sv;

    public MuhasebeFisleriController(IMuhasebeFisiServisi servis)
    {
        sv = servis;
    }

    /// <summary>
    /// The OData options are bound from the query string and typed against MuhasebeFisiRes, so
    /// filters and ordering refer to response fields. Applying them is left to the service.
    /// </summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> Listele(ODataQueryOptions<MuhasebeFisiRes> queryOptions)
    {
        var result = await sv.GetAllAsync(queryOptions);
        return MellanexResult(result);
    }

    /// <summary>
    /// The literal routes below, such as "mizan" and "yevmiye", take precedence over this parameter
    /// route. A GET to api/MuhasebeFisleri/mizan therefore reaches Mizan, not Getir.
    /// </summary>
    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> Getir([FromRoute] Guid id)
    {
        var result = await sv.GetByIdAsync(id);
        return MellanexResult(result);
    }

    /// <summary>
    /// Takes no range or level, unlike ResmiMizan, which needs both dates and accepts a kademe.
    /// </summary>
    [HttpGet("mizan")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> Mizan()
    {
        var result = await sv.MizanAsync();
        return MellanexResult(result);
    }

    /// <summary>
    /// Both dates are non-nullable. A date missing from the query string binds to DateTime.MinValue
    /// rather than failing, and no ordering check between the two happens here.
    /// </summary>
    [HttpGet("yevmiye")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> Yevmiye([FromQuery] DateTime baslangic, [FromQuery] DateTime bitis)
    {
        var result = await sv.YevmiyeAsync(baslangic, bitis);
        return MellanexResult(result);
    }

    /// <summary>
    /// hesapKodu is optional. When it is omitted, null is passed through to the service.
    /// </summary>
    [HttpGet("defter-i-kebir")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> DefterIKebir([FromQuery] DateTime baslangic, [FromQuery] DateTime bitis, [FromQuery] string? hesapKodu)
    {
        var result = await sv.DefterIKebirAsync(baslangic, bitis, hesapKodu);
        return MellanexResult(result);
    }

    /// <summary>
    /// kademe falls back to 0 when the query string lacks it. For example,
    /// ?baslangic=2020-01-01&amp;bitis=2020-12-31 calls the service with kademe 0.
    /// </summary>
    [HttpGet("resmi-mizan")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> ResmiMizan([FromQuery] DateTime baslangic, [FromQuery] DateTime bitis, [FromQuery] int kademe = 0)
    {
        var result = await sv.ResmiMizanAsync(baslangic, bitis, kademe);
        return MellanexResult(result);
    }

    [HttpGet("donem-sonucu")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> DonemSonucu([FromQuery] DateTime baslangic, [FromQuery] DateTime bitis)
    {
        var result = await sv.DonemSonucuAsync(baslangic, bitis);
        return MellanexResult(result);
    }

    /// <summary>
    /// The preview is a read, a GET taking dates from the query with no role restriction. The
    /// matching apply endpoint below is a POST with a body, a manager role and an operation
    /// permission.
    /// </summary>
    [HttpGet("donem-kapanis/onizleme")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> DonemKapanisOnizleme([FromQuery] DateTime baslangic, [FromQuery] DateTime bitis)
    {
        var result = await sv.DonemKapanisOnizleAsync(baslangic, bitis);
        return MellanexResult(result);
    }

    /// <summary>
    /// This is the only action that needs the extra IslemYetkisi check on top of the role check.
    /// </summary>
    [HttpPost("donem-kapanis/uygula")]
    [RolKisiti(PersonelRol.Yonetici)]
    [IslemYetkisi("islem.donem-kapanis")]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> DonemKapanisUygula([FromBody] DonemKapanisReq req)
    {
        var result = await sv.DonemKapanisUygulaAsync(req);
        return MellanexResult(result);
    }

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> Olustur([FromBody] MuhasebeFisiReq req)
    {
        var result = await sv.OlusturAsync(req);
        return MellanexResult(result);
    }

    /// <summary>
    /// The id comes from the route and the payload from the body. Both go to the service
    /// separately, and nothing here compares them.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] MuhasebeFisiReq req)
    {
        var result = await sv.GuncelleAsync(id, req);
        return MellanexResult(result);
    }

    /// <summary>
    /// Deletion is by route id alone, with the same manager-role requirement as the other writes.
    /// </summary>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "MuhasebeFisleri")]
    public async Task<ActionResult> Sil([FromRoute] Guid id)
    {
        var result = await sv.SilAsync(id);
        return MellanexResult(result);
    }
}
