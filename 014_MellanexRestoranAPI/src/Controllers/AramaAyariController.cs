/*
 * Reads and updates one call-settings record through IAramaAyarServisi. Neither action takes an
 * id, so the service decides which record is read or written. Each action awaits the service and
 * passes its result unchanged to the inherited MellanexResult, which builds the HTTP response.
 */
using System.Threading.Tasks;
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
/// Every action needs the Mellanex scheme, and both actions add a manager-role restriction. Unlike
/// the device controller, no licence-module restriction is applied here.
/// </summary>
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class AramaAyariController : MellanexController
{

  /// <summary>
  /// The injected service is shared by both actions, and the controller holds no other state.
  /// </summary>
  private readonly IAramaAyarServisi aramaAyarServisi;

  public AramaAyariController(IAramaAyarServisi servis)
  {
    aramaAyarServisi = servis;
  }


  [HttpGet]
  [RolKisiti(PersonelRol.Yonetici)]
  [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Bildirimler")]
  public async Task<ActionResult> Getir()
  {
    var sonuc = await aramaAyarServisi.GetirAsync();
    return MellanexResult(sonuc);
  }


  /// <summary>
  /// This PUT goes to the base route with the whole settings payload in the body and no route id.
  /// </summary>
  [HttpPut]
  [RolKisiti(PersonelRol.Yonetici)]
  [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Bildirimler")]
  public async Task<ActionResult> Guncelle([FromBody] AramaAyarReq req)
  {
    var sonuc = await aramaAyarServisi.GuncelleAsync(req);
    return MellanexResult(sonuc);
  }
}
