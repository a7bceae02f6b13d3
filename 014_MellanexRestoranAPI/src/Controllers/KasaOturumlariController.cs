/*
 * Exposes cash-register session endpoints under api/KasaOturumlari: listing, the active session
 * for a report module, open sessions, payment registers, live status, lookup by id, opening, a
 * pre-close check and closing. Each action takes its values from the route, query or body and
 * passes them to one IKasaOturumServisi method. It then hands the awaited result to
 * MellanexResult, with no logic of its own in between. The controller keeps no state beyond the
 * injected service. The pre-close check and the close are separate endpoints, and nothing here
 * makes a caller run one before the other.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class KasaOturumlariController : MellanexController
{
    /// <summary>
    /// Set once in the constructor and shared by every action; each request goes through exactly
    /// one call on it.
    /// </summary>
    private readonly IKasaOturumServisi _kasaOturumServisi;

    public KasaOturumlariController(IKasaOturumServisi kasaOturumServisi)
    {
        _kasaOturumServisi = kasaOturumServisi;
    }

    [HttpGet]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "KasaOturumlari")]
    public async Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<KasaOturumRes> queryOptions)
    {
        // The OData options are bound from the query string and passed on unchanged, so any
        // filtering, ordering or paging is applied inside the service, not here.
        var sonuc = await _kasaOturumServisi.GetAllAsync(queryOptions);
        return MellanexResult(sonuc);
    }

    [HttpGet]
    [Route("aktif")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Aktif kasa oturumunu getir", Menu = "KasaOturumlari")]
    public async Task<ActionResult> AktifOturum([FromQuery] RaporModulu? modul)
    {
        // The module is optional in the query string; when it is absent, the null falls back to
        // RaporModulu.Restoran, so GET api/KasaOturumlari/aktif with no modul asks for the
        // Restoran session.
        var sonuc = await _kasaOturumServisi.AktifOturumGetirAsync(modul ?? RaporModulu.Restoran);
        return MellanexResult(sonuc);
    }

    [HttpGet]
    [Route("acik-liste")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Acik kasa oturumlari", Menu = "KasaOturumlari")]
    public async Task<ActionResult> AcikOturumlar()
    {
        // Takes no parameters and carries no RolKisiti, so any caller past the class-level
        // authentication and the AuthorizeDefinition check reaches it.
        var sonuc = await _kasaOturumServisi.AcikOturumlariGetirAsync();
        return MellanexResult(sonuc);
    }

    [HttpGet]
    [Route("odeme-kasalari")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Acik kasa oturumlari", Menu = "KasaOturumlari")]
    public async Task<ActionResult> OdemeKasalari()
    {
        // Unlike acik-liste, this action adds RolKisiti, which limits it to Yonetici, Kasiyer and
        // Garson.
        var sonuc = await _kasaOturumServisi.OdemeKasalariGetirAsync();
        return MellanexResult(sonuc);
    }

    [HttpGet]
    [Route("anlik-durum")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kasalarin anlik nakit, kart ve baglanti durumu", Menu = "KasaOturumlari")]
    public async Task<ActionResult> AnlikDurum()
    {
        // Live cash, card and connection status is restricted to Yonetici alone.
        var sonuc = await _kasaOturumServisi.AnlikDurumGetirAsync();
        return MellanexResult(sonuc);
    }

    [HttpGet("{id}")]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "KasaOturumlari")]
    public async Task<ActionResult> Getir([FromRoute] Guid id)
    {
        // The literal routes aktif, acik-liste, odeme-kasalari and anlik-durum take precedence
        // over this {id} template. A segment that is not a Guid fails model binding, and under
        // ApiController that becomes an automatic 400 response.
        var sonuc = await _kasaOturumServisi.GetByIdAsync(id);
        return MellanexResult(sonuc);
    }

    [HttpPost("ac")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [IslemYetkisi("islem.kasa-ac")]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Kasa oturumu ac", Menu = "KasaOturumlari")]
    public async Task<ActionResult> Ac([FromBody] KasaOturumAcReq req)
    {
        // Opening needs both a role in the RolKisiti list and the islem.kasa-ac operation
        // permission.
        var sonuc = await _kasaOturumServisi.AcAsync(req);
        return MellanexResult(sonuc);
    }

    [HttpGet("{id}/kapanis-on-kontrol")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Kasa kapanis on kontrolu", Menu = "KasaOturumlari")]
    public async Task<ActionResult> KapanisOnKontrol([FromRoute] Guid id)
    {
        // Has the same roles as Kapat but no IslemYetkisi, so a Kasiyer without islem.gun-sonu can
        // still run the check.
        var sonuc = await _kasaOturumServisi.KapanisOnKontrolAsync(id);
        return MellanexResult(sonuc);
    }

    [HttpPost("{id}/kapat")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer)]
    [IslemYetkisi("islem.gun-sonu")]
    [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kasa oturumu kapat", Menu = "KasaOturumlari")]
    public async Task<ActionResult> Kapat([FromRoute] Guid id, [FromBody] KasaOturumKapatReq req)
    {
        // The session id is taken from the URL, and the closing data comes from the body; both go
        // to the service together.
        var sonuc = await _kasaOturumServisi.KapatAsync(id, req);
        return MellanexResult(sonuc);
    }
}
