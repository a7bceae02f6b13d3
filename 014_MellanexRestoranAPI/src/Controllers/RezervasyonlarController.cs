/*
 * Exposes reservation endpoints over HTTP and hands each one straight to the injected
 * IRezervasyonServisi, wrapping every service result with MellanexResult from the
 * MellanexController base. Reads cover a date-range calendar and a single lookup by id. Writes
 * create a reservation, then act on an existing one by id through the onayla, giris and iptal
 * routes. The controller keeps no state of its own beyond the service reference.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Every action here needs the licensed Restaurant module and a "Mellanex" scheme login. Each
/// action also limits the staff role to hall manager or waiter.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Restoran)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class RezervasyonlarController(IRezervasyonServisi servis) : MellanexController
{
    /// <summary>
    /// Stores the primary-constructor service so that every action calls the same instance for the
    /// lifetime of the controller.
    /// </summary>
    private readonly IRezervasyonServisi _servis = servis;

    /// <summary>
    /// Both bounds come from the query string. An omitted bound binds to DateTime's default value
    /// and is forwarded, because no range check is made here.
    /// </summary>
    [HttpGet("takvim")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Rezervasyon takvim", Menu = "Rezervasyonlar")]
    public async Task<ActionResult> Takvim([FromQuery] DateTime baslangic, [FromQuery] DateTime bitis) =>
        MellanexResult(await _servis.TakvimGetirAsync(baslangic, bitis));

    [HttpGet("{id}")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Rezervasyonlar")]
    public async Task<ActionResult> Getir([FromRoute] Guid id) =>
        MellanexResult(await _servis.GetByIdAsync(id));

    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Rezervasyonlar")]
    public async Task<ActionResult> Olustur([FromBody] RezervasyonReq req) =>
        MellanexResult(await _servis.OlusturAsync(req));

    [HttpPost("{id}/onayla")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Rezervasyon onayla", Menu = "Rezervasyonlar")]
    public async Task<ActionResult> Onayla([FromRoute] Guid id) =>
        MellanexResult(await _servis.OnaylaAsync(id));

    /// <summary>
    /// The fallback to a new RezervasyonGirisReq hands the service an object even when binding
    /// yields a null body.
    /// </summary>
    [HttpPost("{id}/giris")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Rezervasyon giris (check-in)", Menu = "Rezervasyonlar")]
    public async Task<ActionResult> Giris([FromRoute] Guid id, [FromBody] RezervasyonGirisReq req) =>
        MellanexResult(await _servis.GirisYapAsync(id, req ?? new RezervasyonGirisReq()));

    /// <summary>
    /// Only the Neden value leaves this action. A null body sends a null reason instead of failing
    /// here.
    /// </summary>
    [HttpPost("{id}/iptal")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Rezervasyon iptal", Menu = "Rezervasyonlar")]
    public async Task<ActionResult> Iptal([FromRoute] Guid id, [FromBody] RezervasyonIptalReq req) =>
        MellanexResult(await _servis.IptalAsync(id, req?.Neden));
}
