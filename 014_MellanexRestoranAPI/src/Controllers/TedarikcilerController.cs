/*
 * Manages suppliers behind the Stok license module. Standard list, get, add, bulk add, update and
 * delete go through the MellanexCrudController helpers. Three extra routes reach ITedarikciService
 * directly: the supply list, the account, and adding a payment. Those three take the request's
 * CancellationToken and pass it to the service, while the inherited helpers are called without
 * one. Reads need only the Mellanex scheme. Adding a payment and every write also require the
 * Yonetici role.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Stok, LisansModulu.Stok, LisansModulu.Stok)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class TedarikcilerController : MellanexCrudController<TedarikciReq, TedarikciRes, ITedarikciService>
{
    /// <summary>
    /// A second reference to the same service given to the base class. It is needed because the
    /// base helpers do not cover the supply list, account and payment calls.
    /// </summary>
    ITedarikciService _servis;
    /// <summary>
    /// The same instance goes to the base class and to the field, so both paths work on one service
    /// object.
    /// </summary>
    public TedarikcilerController(ITedarikciService servis) : base(servis) => _servis = servis;

    [HttpGet]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Listele", Menu = "Tedarikciler")]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<TedarikciRes> queryOptions)
    {
        return ListeleAsync(queryOptions);
    }

    [HttpGet("{id}")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Id ile getir", Menu = "Tedarikciler")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    [HttpGet("{id}/tedarik-listesi")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Listele", Menu = "Tedarikciler")]
    public async Task<ActionResult> TedarikListesi([FromRoute] Guid id, CancellationToken cancellationToken)
    {
        // The token comes from the request, so a client that disconnects can end the service call
        // early.
        var sonuc = await _servis.TedarikListesiGetirAsync(id, cancellationToken);

        // A null result becomes a plain 404 here instead of going through MellanexResult. Clients
        // therefore get a bare NotFound for this route, not the usual result envelope.
        return sonuc is null ? NotFound() : Ok(sonuc);
    }

    [HttpGet("{id}/hesap")]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Reading, Definition = "Listele", Menu = "Tedarikciler")]
    public async Task<ActionResult> Hesap([FromRoute] Guid id, CancellationToken cancellationToken)
    {
        // Unlike the supply list, this result goes through MellanexResult, so a missing supplier
        // gets whatever response shape that helper produces.
        var sonuc = await _servis.HesapGetirAsync(id, cancellationToken);

        return MellanexResult(sonuc);
    }

    /// <summary>
    /// The supplier id comes from the route and the payment details from the body. This is the one
    /// custom supplier route that also requires the Yonetici role.
    /// </summary>
    [HttpPost("{id}/odemeler")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Writing, Definition = "Ekle", Menu = "Tedarikciler")]
    public async Task<ActionResult> OdemeEkle([FromRoute] Guid id, [FromBody] TedarikciOdemeReq req, CancellationToken cancellationToken)
    {
        // Both the route id and the body go to the service together with the token, and the
        // outcome is wrapped by MellanexResult.
        var sonuc = await _servis.OdemeEkleAsync(id, req, cancellationToken);

        return MellanexResult(sonuc);
    }


    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Writing, Definition = "Ekle", Menu = "Tedarikciler")]
    public Task<ActionResult> Ekle([FromBody] TedarikciReq req)
    {
        return EkleAsync(req);
    }

    /// <summary>
    /// The "toplu" segment separates the list-bodied POST from the single-item add on the bare
    /// route.
    /// </summary>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Writing, Definition = "Toplu ekle", Menu = "Tedarikciler")]
    public Task<ActionResult> TopluEkle([FromBody] List<TedarikciReq> istekler)
    {
        return TopluEkleAsync(istekler);
    }

    /// <summary>
    /// Replaces the supplier named by the route id with the body values.
    /// </summary>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Updating, Definition = "Güncelle", Menu = "Tedarikciler")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] TedarikciReq req)
    {
        return GuncelleAsync(id, req);
    }

    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [Auth.Application.CustomAttributes.AuthorizeDefinition(ActionType = Auth.Application.Enums.ActionType.Deleting, Definition = "Sil", Menu = "Tedarikciler")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }
}
