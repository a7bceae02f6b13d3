/*
 * Exposes EBelge operations over HTTP: list and read, send for a given ticariBelgeId, status
 * query, cancellation, an inbox read by date range, and reading and saving settings. The
 * controller derives from MellanexController rather than the CRUD base, so it holds IEBelgeServisi
 * itself. Each action awaits one service call and passes the result to MellanexResult. Every
 * action needs the Mellanex scheme and the class-level Muhasebe module. All writes and both
 * settings actions add RolKisiti for PersonelRol.Yonetici, and sending and cancelling also add an
 * IslemYetkisi key.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Muhasebe)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class EBelgelerController : MellanexController
{
    /// <summary>
    /// This field is the only state the controller holds; the constructor sets it once and every
    /// action uses it.
    /// </summary>
    private readonly IEBelgeServisi _servis;

    public EBelgelerController(IEBelgeServisi servis)
    {
        _servis = servis;
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "EBelgeler")]
    public async Task<ActionResult> Listele()
        => MellanexResult(await _servis.ListeleAsync());

    /// <summary>
    /// The :guid constraint keeps segments such as ayar or gelen-kutusu from matching this route,
    /// so a non-Guid value gets 404 rather than a binding error. The single read reuses the Listele
    /// definition.
    /// </summary>
    [HttpGet("{id:guid}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "EBelgeler")]
    public async Task<ActionResult> Getir([FromRoute] Guid id)
        => MellanexResult(await _servis.GetirAsync(id));

    /// <summary>
    /// The route key is ticariBelgeId, a different key from the EBelge id the other routes take,
    /// and it goes to GonderAsync unchanged. Three checks stack here: RolKisiti, IslemYetkisi with
    /// islem.e-belge-gonder, and the AuthorizeDefinition entry.
    /// </summary>
    [HttpPost("gonder/{ticariBelgeId:guid}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [IslemYetkisi("islem.e-belge-gonder")]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "EBelgeler")]
    public async Task<ActionResult> Gonder([FromRoute] Guid ticariBelgeId)
        => MellanexResult(await _servis.GonderAsync(ticariBelgeId));

    /// <summary>
    /// The status query uses POST and the Updating action type rather than a read, and unlike
    /// sending and cancelling it carries no IslemYetkisi key.
    /// </summary>
    [HttpPost("{id:guid}/durum-sorgula")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "EBelgeler")]
    public async Task<ActionResult> DurumSorgula([FromRoute] Guid id)
        => MellanexResult(await _servis.DurumSorgulaAsync(id));

    /// <summary>
    /// Only req.Neden is taken from the body, so the route id and that reason are the whole input
    /// to IptalEtAsync.
    /// </summary>
    [HttpPost("{id:guid}/iptal")]
    [RolKisiti(PersonelRol.Yonetici)]
    [IslemYetkisi("islem.belge-iptal")]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "EBelgeler")]
    public async Task<ActionResult> Iptal([FromRoute] Guid id, [FromBody] EBelgeIptalReq req)
        => MellanexResult(await _servis.IptalEtAsync(id, req.Neden));

    /// <summary>
    /// Both dates come from the query string as non-nullable DateTime, and an omitted one binds to
    /// default(DateTime). This action passes them on without checking presence or order.
    /// </summary>
    [HttpGet("gelen-kutusu")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "EBelgeler")]
    public async Task<ActionResult> GelenKutusu([FromQuery] DateTime baslangic, [FromQuery] DateTime bitis)
        => MellanexResult(await _servis.GelenKutusuAsync(baslangic, bitis));

    /// <summary>
    /// This is the only GET action here that carries RolKisiti, so reading settings is restricted
    /// like the writes.
    /// </summary>
    [HttpGet("ayar")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "EBelgeler")]
    public async Task<ActionResult> AyarGetir()
        => MellanexResult(await _servis.AyarGetirAsync());

    /// <summary>
    /// The settings request goes to the service as a whole. The service result is wrapped by
    /// MellanexResult like every other action.
    /// </summary>
    [HttpPut("ayar")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "EBelgeler")]
    public async Task<ActionResult> AyarKaydet([FromBody] EBelgeAyarReq req)
        => MellanexResult(await _servis.AyarKaydetAsync(req));
}
