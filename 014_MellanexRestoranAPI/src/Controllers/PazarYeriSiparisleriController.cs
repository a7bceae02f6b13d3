/*
 * Serves marketplace orders from outside platforms: listing, the active set, cancellation reasons,
 * phase moves and per-platform store status. Each action except the cancellation-reason list
 * awaits one call on the injected order service. It wraps the outcome with MellanexResult, typed
 * to a single order, an order list or store status. The class-level module check on
 * LisansModulu.Restoran covers every action. The reads have no role limit, while each phase and
 * store-status write names its allowed roles with RolKisiti. This controller checks no phase order
 * itself; each endpoint just names the target step.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>Pazar yeri (platform) siparisleri: listeleme, faz uclari
/// (kabul/hazir/yola-cik/teslim/iptal) ve magaza durumu.
///
/// Faz uclari `RolKisitiAttribute` ile denetlenir: hazir ucu mutfak rolune de
/// aciktir, digerleri Admin ve Kasiyer icindir.</summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Restoran)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class PazarYeriSiparisleriController : MellanexController
{
    private readonly IPazarYeriSiparisServisi _servis;

    public PazarYeriSiparisleriController(IPazarYeriSiparisServisi servis)
    {
        _servis = servis;
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<PazarYeriSiparisRes> queryOptions)
    {
        // OData options from the query string go to the service unchanged.
        var result = await _servis.GetAllAsync(queryOptions);
        return MellanexResult<IEnumerable<PazarYeriSiparisRes>>(result);
    }

    [HttpGet("aktif")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Aktif pazar yeri siparisleri", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> AktifSiparisler()
    {
        // Takes no parameters, and which orders count as active is decided by the service.
        var result = await _servis.AktifSiparisleriGetirAsync();
        return MellanexResult<IEnumerable<PazarYeriSiparisRes>>(result);
    }

    /// <summary>Iptal nedenlerini kod ve aciklama ciftleri olarak doner.</summary>
    [HttpGet("iptal-nedenleri")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Pazar yeri siparisini iptal et", Menu = "PazarYeriSiparisleri")]
    public ActionResult IptalNedenleri()
        => Ok(PazarYeriSabitleri.IptalNedenleri.Select(s => new { Kod = s.Key, Ad = s.Value }));

    [HttpPost("{id}/kabul-et")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Pazar yeri siparisini kabul et", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> KabulEt([FromRoute] Guid id, [FromBody] PazarYeriKabulReq req)
    {
        // Only acceptance and cancellation read a request body; the other phase moves need just
        // the route id.
        var result = await _servis.KabulEtAsync(id, req);
        return MellanexResult<PazarYeriSiparisRes>(result);
    }

    [HttpPost("{id}/hazir")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Mutfak)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Pazar yeri siparisini hazır isaretle", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> Hazir([FromRoute] Guid id)
    {
        var result = await _servis.HazirAsync(id);
        return MellanexResult<PazarYeriSiparisRes>(result);
    }

    [HttpPost("{id}/yola-cikti")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Pazar yeri siparisini yola cikar", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> YolaCikti([FromRoute] Guid id)
    {
        var result = await _servis.YolaCiktiAsync(id);
        return MellanexResult<PazarYeriSiparisRes>(result);
    }

    [HttpPost("{id}/teslim-et")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Pazar yeri siparisini teslim et", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> TeslimEt([FromRoute] Guid id)
    {
        var result = await _servis.TeslimEtAsync(id);
        return MellanexResult<PazarYeriSiparisRes>(result);
    }

    [HttpPost("{id}/iptal")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Pazar yeri siparisini iptal et", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> Iptal([FromRoute] Guid id, [FromBody] PazarYeriIptalReq req)
    {
        // Cancellation is recorded under ActionType.Deleting even though the route is a POST and
        // the order is passed on with the reason request rather than removed here.
        var result = await _servis.IptalEtAsync(id, req);
        return MellanexResult<PazarYeriSiparisRes>(result);
    }

    [HttpGet("magaza-durumlari")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Mağaza durumu", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> MagazaDurumlari()
    {
        var result = await _servis.MagazaDurumlariniGetirAsync();
        // Returns a list of MagazaDurumRes rather than a single entry.
        return MellanexResult<IEnumerable<MagazaDurumRes>>(result);
    }

    [HttpPost("magaza-durumu/{platform}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Mağaza durumunu ayarla", Menu = "PazarYeriSiparisleri")]
    public async Task<ActionResult> MagazaDurumuAyarla([FromRoute] PazarYeriPlatform platform, [FromBody] MagazaDurumReq req)
    {
        // platform is bound from the route into the PazarYeriPlatform enum, which accepts a member
        // name or its number. A value that fails to bind makes ApiController answer 400 before
        // this body runs.
        var result = await _servis.MagazaDurumuAyarlaAsync(platform, req);
        return MellanexResult<MagazaDurumRes>(result);
    }
}
