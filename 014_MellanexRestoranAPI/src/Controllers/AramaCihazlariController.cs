/*
 * Exposes create, read, update, delete and bulk-create endpoints for call devices. Each action is
 * a one-line call into a helper inherited from MellanexCrudController, which receives the
 * IAramaCihaziService through the constructor. The class-level licence-module and scheme checks
 * cover every action, while only the four writing actions add the manager role.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route("api/[controller]")]
[ApiController]
[ModulKisiti(LisansModulu.Restoran, LisansModulu.HizliSatis)]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class AramaCihazlariController: MellanexCrudController<AramaCihaziReq, AramaCihaziRes, IAramaCihaziService>
{
  /// <summary>
  /// The service goes only to the base class, and this controller keeps no field of its own.
  /// </summary>
  public AramaCihazlariController(IAramaCihaziService servis) : base(servis)
  {
  }


  /// <summary>
  /// Query options are bound from the OData query string and forwarded to ListeleAsync.
  /// </summary>
  [HttpGet]
  [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Listele", Menu = "AramaCihazlari")]
  public Task<ActionResult> Listele(ODataQueryOptions<AramaCihaziRes> queryOptions) => ListeleAsync(queryOptions);


  /// <summary>
  /// The id must bind as a Guid. Under ApiController, a value that does not parse is answered with
  /// a 400 before GetirAsync runs.
  /// </summary>
  [HttpGet("{id}")]
  [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "AramaCihazlari")]
  public Task<ActionResult> Getir([FromRoute]Guid id) => GetirAsync(id);


  [HttpPost]
  [RolKisiti(PersonelRol.Yonetici)]
  [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Ekle", Menu = "AramaCihazlari")]
  public Task<ActionResult> Ekle([FromBody]AramaCihaziReq req) => EkleAsync(req);


  /// <summary>
  /// The literal segment toplu keeps bulk insert apart from single insert on the same verb, and the
  /// body is a JSON array of requests.
  /// </summary>
  [HttpPost("toplu")]
  [RolKisiti(PersonelRol.Yonetici)]
  [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "AramaCihazlari")]
  public Task<ActionResult> TopluEkle([FromBody] List<AramaCihaziReq> istekler) => TopluEkleAsync(istekler);


  [HttpPut("{id}")]
  [RolKisiti(PersonelRol.Yonetici)]
  [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "AramaCihazlari")]
  public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] AramaCihaziReq req) => GuncelleAsync(id, req);


  [HttpDelete("{id}")]
  [RolKisiti(PersonelRol.Yonetici)]
  [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Sil", Menu = "AramaCihazlari")]
  public Task<ActionResult> Sil([FromRoute] Guid id) => SilAsync(id);
}
