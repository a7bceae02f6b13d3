using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using ModelBaglamEnum = Mellanex.Auth.Application.Enums.ActionType;
using ModelBaglamOzelligi = Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinitionAttribute;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Every action here needs the Mellanex authentication scheme and the Temel licence module. Actions
/// without a RolKisiti attribute, such as listing and fetching, are open to any authenticated role.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Restoran)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MasalarController : MellanexCrudController<MasaReq, MasaRes, IMasaService>
{
    /// <summary>
    /// This keeps the service to reach the reservation call, which the shared CRUD helpers do not
    /// expose.
    /// </summary>
    IMasaService sr;

    /// <summary>
    /// The same service instance goes to the base class for the CRUD helpers and to the field for
    /// the reservation call.
    /// </summary>
    public MasalarController(IMasaService servis) : base(servis)
    {
        sr = servis;
    }

    /// <summary>
    /// Sistemdeki tüm masaları listeler.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Listele", ActionType = ModelBaglamEnum.Reading, Menu = "Masalar")]
    [HttpGet]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<MasaRes> queryOptions)
    {
        // The OData options are read from the query string, so a client can filter, sort and page
        // masalar without extra parameters.
        return ListeleAsync(queryOptions);
    }

    /// <summary>
    /// Belirtilen masanın rezervasyon bilgisini kaydeder.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Güncelle", ActionType = ModelBaglamEnum.Updating, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici, PersonelRol.Kasiyer, PersonelRol.Garson)]
    [HttpPost("{id}/rezervasyon")]
    public async Task<ActionResult> Rezervasyon([FromRoute] Guid id, [FromBody] MasaRezervasyonReq req)
    {
        // This route is open to cashiers and waiters as well as managers, while adding, updating
        // and deleting a masa needs a manager.
        var sonuc = await sr.RezervasyonAyarlaAsync(id, req);
        return MellanexResult(sonuc);
    }

    /// <summary>
    /// Belirtilen kimliğe sahip masayı getirir..
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Id ile getir", ActionType = ModelBaglamEnum.Reading, Menu = "Masalar")]
    [HttpGet("{id}")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    /// <summary>
    /// Yeni bir masa ekler.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Ekle", ActionType = ModelBaglamEnum.Writing, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpPost]
    public Task<ActionResult> Ekle([FromBody] MasaReq req)
    {
        return EkleAsync(req);
    }

    /// <summary>
    /// Yeni masaları toplu ekler.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Toplu ekle", ActionType = ModelBaglamEnum.Writing, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpPost("toplu")]
    public Task<ActionResult> TopluEkle([FromBody] List<MasaReq> istekler)
    {
        // The whole list goes to the base helper in one call. How an empty list or a failing item
        // is handled rests with that helper.
        return TopluEkleAsync(istekler);
    }

    /// <summary>
    /// Masayı günceller.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Güncelle", ActionType = ModelBaglamEnum.Updating, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpPut("{id}")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] MasaReq req)
    {
        // The id comes from the route, so any id inside the body does not pick which masa is
        // updated.
        return GuncelleAsync(id, req);
    }

    /// <summary>
    /// Masayı siler.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Sil", ActionType = ModelBaglamEnum.Deleting, Menu = "Masalar")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpDelete("{id}")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        return SilAsync(id);
    }

}
