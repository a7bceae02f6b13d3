/*
 * Drives courier deliveries behind the Kurye license module. A list can be narrowed by state,
 * courier and bill, and separate POSTs assign a delivery, mark it departed, delivered or failed,
 * or cancel it. Each action calls one IKuryeServisi method and returns MellanexResult of its
 * result. Role checks split the work: Kurye may list, depart, deliver and mark failure, but only
 * Yonetici and Garson may assign or cancel.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Kurye)]
public class TeslimatlarController : MellanexController
{
    /// <summary>
    /// Holds the injected courier service; every action delegates to this one instance and keeps no
    /// state of its own.
    /// </summary>
    readonly IKuryeServisi _servis;

    public TeslimatlarController(IKuryeServisi servis)
    {
        _servis = servis;
    }

    [HttpGet]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Listele", Menu = "Teslimatlar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson, PersonelRol.Kurye)]
    public async Task<IActionResult> Listele([FromQuery] TeslimatDurumu? durum, [FromQuery] Guid? kuryeId, [FromQuery] Guid? adisyonId)
    {
        var sonuc = await _servis.TeslimatlariGetirAsync(durum, kuryeId, adisyonId);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// The id parameter has no attribute but matches the route's {id} segment, so it binds from the
    /// path. The same applies to the later actions.
    /// </summary>
    [HttpPost("{id}/ata")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Updating, Definition = "Teslimat ata", Menu = "Teslimatlar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    public async Task<IActionResult> Ata(Guid id, [FromBody] TeslimatAtamaReq req)
    {
        // Kurye is left out of the roles here, so a courier cannot assign deliveries, including to
        // themselves.
        var sonuc = await _servis.AtaAsync(id, req);
        return MellanexResult(sonuc);
    }

    [HttpPost("{id}/yola-cikti")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Updating, Definition = "Teslimat yola cikti", Menu = "Teslimatlar")]
    [RolKisiti(PersonelRol.Kurye, PersonelRol.Yonetici, PersonelRol.Garson)]
    public async Task<IActionResult> YolaCikti(Guid id)
    {
        var sonuc = await _servis.YolaCiktiAsync(id);
        return MellanexResult(sonuc);
    }

    [HttpPost("{id}/teslim-et")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Updating, Definition = "Teslimat teslim et", Menu = "Teslimatlar")]
    [RolKisiti(PersonelRol.Kurye, PersonelRol.Yonetici, PersonelRol.Garson)]
    public async Task<IActionResult> TeslimEt(Guid id, [FromBody] TeslimatTeslimReq req)
    {
        // The action's URL and name say "teslim-et" while the service method is TeslimEttiAsync;
        // both refer to the delivered step.
        var sonuc = await _servis.TeslimEttiAsync(id, req);
        return MellanexResult(sonuc);
    }

    [HttpPost("{id}/basarisiz")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Updating, Definition = "Teslimat başarısız", Menu = "Teslimatlar")]
    [RolKisiti(PersonelRol.Kurye, PersonelRol.Yonetici, PersonelRol.Garson)]
    public async Task<IActionResult> Basarisiz(Guid id, [FromBody] TeslimatBasarisizReq req)
    {
        var sonuc = await _servis.BasarisizAsync(id, req);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Cancel reuses TeslimatBasarisizReq as its body and is registered with the Deleting action
    /// type, although the delivery is updated through a POST and not deleted.
    /// </summary>
    [HttpPost("{id}/iptal")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Deleting, Definition = "Teslimat iptal", Menu = "Teslimatlar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    public async Task<IActionResult> Iptal(Guid id, [FromBody] TeslimatBasarisizReq req)
    {
        // Only Yonetici and Garson reach this call, the same pair allowed to assign.
        var sonuc = await _servis.IptalAsync(id, req);
        return MellanexResult(sonuc);
    }
}
