/*
 * Exposes IStokSayimOturumServisi sessions over HTTP under api/StokSayimlari. It covers listing
 * and reading sessions, starting one, recording entries and reporting, plus the Kapat, IptalEt,
 * Bitir, TekrarSaydir and EksikleriGonder actions. Each action binds its route id and optional
 * body and makes a single service call. The controller itself enforces no order between these
 * actions, so any rule about which may follow which lives in the service. Acik, Rapor and Getir
 * carry no RolKisiti, so only the class-level attributes and their own AuthorizeDefinition apply
 * to them.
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
/// The route resolves to api/StokSayimlari, and the {id:guid} constraint means a non-GUID id
/// matches no action. For example, POST api/StokSayimlari/abc/kapat gets a 404 from routing, while
/// a valid GUID in that segment reaches Kapat. Literal segments such as acik are not GUIDs, so GET
/// api/StokSayimlari/acik reaches Acik rather than Getir. Unlike the two other controllers here,
/// this class does not carry StokMiktariGizle.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Stok)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class StokSayimlariController : MellanexController
{
    /// <summary>
    /// The single dependency, read by every action. TekrarSaydir and EksikleriGonder both take a
    /// SayimEksikReq body. What separates those two operations is the service method called, not
    /// the payload type.
    /// </summary>
    private readonly IStokSayimOturumServisi _servis;
    /// <summary>
    /// The service is supplied by constructor injection. Every action forwards its result through
    /// MellanexResult, so the status code comes from the service result.
    /// </summary>
    public StokSayimlariController(IStokSayimOturumServisi servis) => _servis = servis;

    /// <summary>Acik sayim oturumu</summary>
    [HttpGet("acik")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "StokSayimlari")]
    public async Task<ActionResult> Acik() => MellanexResult(await _servis.AcikGetirAsync());

    /// <summary>Tum sayim oturumlari</summary>
    [HttpGet]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Sayim oturumlari", Menu = "StokSayimlari")]
    public async Task<ActionResult> Listele() => MellanexResult(await _servis.ListeleAsync());

    /// <summary>Sayim baslat</summary>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Sayim baslat", Menu = "StokSayimlari")]
    public async Task<ActionResult> Baslat([FromBody] SayimBaslatReq req)
        => MellanexResult(await _servis.BaslatAsync(req));

    /// <summary>Sayim girisi</summary>
    [HttpPost("{id:guid}/giris")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Sayim girisi", Menu = "StokSayimlari")]
    public async Task<ActionResult> Giris(Guid id, [FromBody] SayimGirisReq req)
        => MellanexResult(await _servis.GirisAsync(id, req));

    /// <summary>Sayim raporu</summary>
    [HttpGet("{id:guid}/rapor")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Sayim raporu", Menu = "StokSayimlari")]
    public async Task<ActionResult> Rapor(Guid id) => MellanexResult(await _servis.RaporAsync(id));

    /// <summary>Sayimi kapat</summary>
    [HttpPost("{id:guid}/kapat")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Sayimi kapat", Menu = "StokSayimlari")]
    public async Task<ActionResult> Kapat(Guid id) => MellanexResult(await _servis.KapatAsync(id));

    /// <summary>Sayimi iptal et</summary>
    [HttpPost("{id:guid}/iptal")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sayimi iptal et", Menu = "StokSayimlari")]
    public async Task<ActionResult> IptalEt(Guid id) => MellanexResult(await _servis.IptalEtAsync(id));

    /// <summary>Sayimi bitir</summary>
    [HttpPost("{id:guid}/bitir")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Sayimi bitir", Menu = "StokSayimlari")]
    public async Task<ActionResult> Bitir(Guid id) => MellanexResult(await _servis.BitirAsync(id));

    /// <summary>Tek sayim oturumu detayi (id ile)</summary>
    [HttpGet("{id:guid}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Sayim oturumu", Menu = "StokSayimlari")]
    public async Task<ActionResult> Getir(Guid id) => MellanexResult(await _servis.GetirAsync(id));

    /// <summary>Kalemleri tekrar sayima dondurur</summary>
    [HttpPost("{id:guid}/tekrar-say")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kalemleri tekrar saydir", Menu = "StokSayimlari")]
    public async Task<ActionResult> TekrarSaydir(Guid id, [FromBody] SayimEksikReq req)
        => MellanexResult(await _servis.TekrarSaydirAsync(id, req));

    /// <summary>Sayilmayan kalemleri gonderir</summary>
    [HttpPost("{id:guid}/eksikler")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Sayilmayan kalemleri gonder", Menu = "StokSayimlari")]
    public async Task<ActionResult> EksikleriGonder(Guid id, [FromBody] SayimEksikReq req)
        => MellanexResult(await _servis.EksikleriGonderAsync(id, req));
}
