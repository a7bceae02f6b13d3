/*
 * Serves balance, statement, open-document and payment endpoints, each forwarding to
 * ICariHesapServisi and wrapping the returned result with MellanexResult. Unlike the CRUD
 * controllers here, it derives from MellanexController directly and keeps the service in its own
 * readonly field. All four actions carry the same RolKisiti attribute alongside
 * AuthorizeDefinition.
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

[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class CariHesaplarController : MellanexController
{
    private readonly ICariHesapServisi _cariHesapServisi;

    public CariHesaplarController(ICariHesapServisi cariHesapServisi)
    {
        _cariHesapServisi = cariHesapServisi;
    }

    [HttpGet("bakiyeler")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Cari bakiyeleri", Menu = "CariHesaplar")]
    public async Task<ActionResult> Bakiyeler([FromQuery] bool yalnizBorclular = false)
    {
        // yalnizBorclular defaults to false when the query string omits it, so a plain GET
        // api/CariHesaplar/bakiyeler passes false to the service.
        var sonuc = await _cariHesapServisi.BakiyeleriGetirAsync(yalnizBorclular);
        return MellanexResult(sonuc);
    }

    [HttpGet("{cariId}/ekstre")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Cari ekstresi", Menu = "CariHesaplar")]
    public async Task<ActionResult> Ekstre([FromRoute] Guid cariId)
    {
        // With [ApiController], a cariId that can't bind as a Guid produces an automatic 400
        // before this line runs.
        var sonuc = await _cariHesapServisi.EkstreGetirAsync(cariId);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// This action shares the Definition "Cari ekstresi" with Ekstre, so both are listed under the
    /// same authorization definition.
    /// </summary>
    [HttpGet("{cariId}/acik-belgeler")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Cari ekstresi", Menu = "CariHesaplar")]
    public async Task<ActionResult> AcikBelgeler([FromRoute] Guid cariId)
    {
        var sonuc = await _cariHesapServisi.AcikBelgelerGetirAsync(cariId);
        return MellanexResult(sonuc);
    }

    [HttpPost("tahsilat")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Yonetici)]
    [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Cari tahsilati", Menu = "CariHesaplar")]
    public async Task<ActionResult> Tahsilat([FromBody] CariTahsilatReq req)
    {
        // The body is passed as bound; any validation of amounts or targets happens in
        // TahsilatAlAsync.
        var sonuc = await _cariHesapServisi.TahsilatAlAsync(req);
        return MellanexResult(sonuc);
    }
}
