using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

/// <summary>
/// Markalar işlemlerini yöneten API controller sınıfı.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.HizliSatis)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class MarkalarController : MellanexCrudController<MarkaReq, MarkaRes, IMarkaServisi>
{
    /// <summary>
    /// Every action requires "Mellanex" authentication and the general POS license module, both set
    /// at class level. Write actions also require the Admin role.
    /// </summary>
    public MarkalarController(IMarkaServisi servis) : base(servis)
    {
    }

    /// <summary>
    /// Listeleme işlemi yapan metod (OData destekli)
    /// </summary>
    /// <param name="queryOptions">OData sorgu seçenekleri</param>
    /// <returns>Listeleme sonucu</returns>
    [HttpGet]
    [AuthorizeDefinition(Menu = "Markalar", Definition = "Listele", ActionType = ActionType.Reading)]
    public Task<ActionResult> Listele(ODataQueryOptions<MarkaRes> queryOptions) => ListeleAsync(queryOptions);

    /// <summary>
    /// id parametresi üzerinden Markalar bilgisini getiren metod.
    /// </summary>
    /// <param name="id">Verisi getirilmek istenen Markalar ait id bilgisi</param>
    /// <returns>Getirilen Markalar bilgisi</returns>
    [HttpGet("{id}")]
    [AuthorizeDefinition(Menu = "Markalar", Definition = "Id ile getir", ActionType = ActionType.Reading)]
    public Task<ActionResult> Getir([FromRoute] Guid id) => GetirAsync(id);
    /// <summary>
    /// Markalar bilgisini ekleyen metod.
    /// </summary>
    /// <param name="req">Eklenmesi istenen Markalar bilgisi</param>
    /// <returns>Ekleme işleminin sonucu</returns>
    [HttpPost]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Markalar", Definition = "Ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> Ekle([FromBody] MarkaReq req) => EkleAsync(req);

    /// <summary>
    /// Markalar bilgisini topluEkleyen metod.
    /// </summary>
    /// <param name="istekler">Eklenmesi istenen Markalar bilgisi</param>
    /// <returns>Toplu ekleme işleminin sonucu</returns>
    [HttpPost("toplu")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Markalar", Definition = "Toplu ekle", ActionType = ActionType.Writing)]
    public Task<ActionResult> TopluEkle([FromBody] List<MarkaReq> istekler) => TopluEkleAsync(istekler);

    /// <summary>
    /// id parametresi üzerinden Markalar bilgisini güncelleyen metod.
    /// </summary>
    /// <param name="id">Verisi güncellenmek istenen Markalar ait id bilgisi</param>
    /// <param name="req">Güncellenmesi istenen Markalar bilgisi</param>
    /// <returns>Güncelleme işleminin sonucu</returns>
    [HttpPut("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Markalar", Definition = "Güncelle", ActionType = ActionType.Updating)]
    public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] MarkaReq req) => GuncelleAsync(id, req);

    /// <summary>
    /// id parametresi üzerinden Markalar bilgisini silen metod.
    /// </summary>
    /// <param name="id">Silinmesi istenen Markalar ait id bilgisi</param>
    /// <returns>Silme işleminin sonucu</returns>
    [HttpDelete("{id}")]
    [RolKisiti(PersonelRol.Yonetici)]
    [AuthorizeDefinition(Menu = "Markalar", Definition = "Sil", ActionType = ActionType.Deleting)]
    public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
