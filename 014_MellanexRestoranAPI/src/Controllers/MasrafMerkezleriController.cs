/*
 * Serves CRUD endpoints for masraf merkezi records under api/MasrafMerkezleri by forwarding each
 * action to the generic helpers of MellanexCrudController. That base class is typed with the
 * request DTO, the response DTO and the service interface. The controller keeps no state: the
 * injected service goes only to the base constructor, and each action just returns the matching
 * base helper's task. Listing and fetching by id have no role attribute, while adding, bulk
 * adding, updating and deleting are limited to the Yonetici role.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;
using ModelBaglamEnum = Mellanex.Auth.Application.Enums.ActionType;
using ModelBaglamOzelligi = Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinitionAttribute;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Beyond Mellanex authentication, this controller is gated by the Muhasebe licence module and by
/// an OzellikKisiti check on muhasebe.masrafmerkezi, and both apply to every action.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
[ModulKisiti(LisansModulu.Muhasebe)]
[OzellikKisiti("muhasebe.masrafmerkezi")]
public class MasrafMerkezleriController : MellanexCrudController<MasrafMerkeziReq, MasrafMerkeziRes, IMasrafMerkeziServisi>
{
    /// <summary>
    /// No field keeps the service here, so actions reach it only through the base helpers.
    /// </summary>
    public MasrafMerkezleriController(IMasrafMerkeziServisi servis) : base(servis)
    {
    }

    /// <summary>
    /// Sistemdeki tüm masraf merkezlerini listeler.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Listele", ActionType = ModelBaglamEnum.Reading, Menu = "MasrafMerkezleri")]
    [HttpGet]
    public Task<ActionResult> Listele(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<MasrafMerkeziRes> queryOptions)
    {
        // The bound OData query options are handed whole to ListeleAsync, and this action adds no
        // filtering of its own.
        return ListeleAsync(queryOptions);
    }

    /// <summary>
    /// Belirtilen kimliğe sahip masraf merkezini getirir.
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Id ile getir", ActionType = ModelBaglamEnum.Reading, Menu = "MasrafMerkezleri")]
    [HttpGet("{id}")]
    public Task<ActionResult> Getir([FromRoute] Guid id)
    {
        return GetirAsync(id);
    }

    /// <summary>
    /// Yeni bir masraf merkezi ekler. (Sadece Yönetici Erişebilir)
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Ekle", ActionType = ModelBaglamEnum.Writing, Menu = "MasrafMerkezleri")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpPost]
    public Task<ActionResult> Ekle([FromBody] MasrafMerkeziReq req)
    {
        return EkleAsync(req);
    }

    /// <summary>
    /// Yeni masraf merkezlerini toplu ekler. (Sadece Yönetici Erişebilir)
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Toplu ekle", ActionType = ModelBaglamEnum.Writing, Menu = "MasrafMerkezleri")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpPost("toplu")]
    public Task<ActionResult> TopluEkle([FromBody] List<MasrafMerkeziReq> istekler)
    {
        // The whole list goes in one call, so a body of N items is a single TopluEkleAsync request
        // rather than N Ekle calls, and an empty list is passed on as is.
        return TopluEkleAsync(istekler);
    }

    /// <summary>
    /// Masraf merkezini günceller. (Sadece Yönetici Erişebilir)
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Güncelle", ActionType = ModelBaglamEnum.Updating, Menu = "MasrafMerkezleri")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpPut("{id}")]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] MasrafMerkeziReq req)
    {
        // The route id names the record to change and the body supplies its new values.
        return GuncelleAsync(id, req);
    }

    /// <summary>
    /// Masraf merkezini siler. (Sadece Yönetici Erişebilir)
    /// </summary>
    [ModelBaglamOzelligi(Definition = "Sil", ActionType = ModelBaglamEnum.Deleting, Menu = "MasrafMerkezleri")]
    [RolKisiti(PersonelRol.Yonetici)]
    [HttpDelete("{id}")]
    public Task<ActionResult> Sil([FromRoute] Guid id)
    {
        // Deletion needs only the route id, and the result of SilAsync is returned unchanged.
        return SilAsync(id);
    }
}
