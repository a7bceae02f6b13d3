/*
 * Routes StokTalebi actions under api/StokTalepleri to IStokTalepServisi: listing, fetching by id,
 * creating, and the Karsila, Reddet and IptalEt actions. Each action is a single pass-through to
 * the service, and its result goes through MellanexResult. Listele binds durum as nullable, so
 * omitting it passes null to the service. Kasiyer, Garson, Mutfak and Kurye appear in the
 * RolKisiti lists of Olustur and IptalEt only, while Karsila and Reddet list Yonetici alone.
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
/// Like StokPartileriController, this class carries ModulKisiti for LisansModulu.Stok and
/// StokMiktariGizle. Those attributes and the Mellanex authentication scheme therefore apply to all
/// six actions.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Stok)]
[StokMiktariGizle]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class StokTalepleriController : MellanexController
{
    /// <summary>
    /// Injected service shared by all six actions. The controller keeps no other state between
    /// calls.
    /// </summary>
    private readonly IStokTalepServisi _servis;
    public StokTalepleriController(IStokTalepServisi servis) => _servis = servis;

    /// <summary>Stok talepleri. Durum ile filtrelenebilir</summary>
    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "StokTalepleri")]
    public async Task<ActionResult> Listele([FromQuery] StokTalepDurumu? durum)
        => MellanexResult(await _servis.ListeleAsync(durum));

    /// <summary>
    /// Getir has no RolKisiti, so only the class-level attributes and its AuthorizeDefinition gate
    /// it. An id that is not a GUID does not match this route.
    /// </summary>
    [HttpGet("{id:guid}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "StokTalepleri")]
    public async Task<ActionResult> Getir(Guid id) => MellanexResult(await _servis.GetirAsync(id));

    /// <summary>Stok talebi olustur</summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson, PersonelRol.Mutfak, PersonelRol.Kurye)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Stok talebi olustur", Menu = "StokTalepleri")]
    public async Task<ActionResult> Olustur([FromBody] StokTalebiReq req)
        => MellanexResult(await _servis.OlusturAsync(req));

    /// <summary>Stok talebini karsilar</summary>
    [HttpPost("{id:guid}/karsila")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Stok talebini karsila", Menu = "StokTalepleri")]
    public async Task<ActionResult> Karsila(Guid id, [FromBody] StokTalepKarsilaReq req)
        => MellanexResult(await _servis.KarsilaAsync(id, req));

    /// <summary>Stok talebini reddeder</summary>
    [HttpPost("{id:guid}/reddet")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Stok talebini reddet", Menu = "StokTalepleri")]
    public async Task<ActionResult> Reddet(Guid id, [FromBody] StokTalepReddetReq req)
        => MellanexResult(await _servis.ReddetAsync(id, req));

    /// <summary>Talebi iptal eder</summary>
    [HttpPost("{id:guid}/iptal")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson, PersonelRol.Mutfak, PersonelRol.Kurye)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Stok talebini iptal et", Menu = "StokTalepleri")]
    public async Task<ActionResult> IptalEt(Guid id) => MellanexResult(await _servis.IptalEtAsync(id));
}
