/*
 * Provides CRUD and bulk-insert endpoints for bank transactions by delegating each action to a
 * MellanexCrudController helper backed by IBankaHareketServisi. Every request must pass the
 * Mellanex scheme plus the accounting licence-module and finans.bankahareket feature checks set on
 * the class. Reads need nothing more, while create, bulk create, update and delete also require
 * the manager role.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Restoran.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Infrastructure.Filters;

namespace Mellanex.Restoran.API.Controllers;

[Route( "api/[controller]" )]
[ApiController]
[Authorize( AuthenticationSchemes = "Mellanex" )]
[ModulKisiti( LisansModulu.Muhasebe )]
[OzellikKisiti( "finans.bankahareket" )]
public class BankaHareketlerController :
      MellanexCrudController<BankaHareketReq, BankaHareketRes, IBankaHareketServisi>
{
  /// <summary>
  /// Hands the service to the base class, which the inherited helpers use.
  /// </summary>
  public BankaHareketlerController( IBankaHareketServisi servis ) : base( servis )
  {
  }

  /// <summary>
  /// OData options bound from the query string are forwarded untouched to ListeleAsync.
  /// </summary>
  [HttpGet]
  [AuthorizeDefinition( ActionType = ActionType.Reading, Definition = "Listele", Menu = "BankaHareketler" )]
  public Task<ActionResult> Listele( ODataQueryOptions<BankaHareketRes> queryOptions ) => ListeleAsync( queryOptions );

  [HttpGet( "{id}" )]
  [AuthorizeDefinition( ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "BankaHareketler" )]
  public Task<ActionResult> Getir( [FromRoute] Guid id ) => GetirAsync( id );

  [HttpPost]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Writing, Definition = "Ekle", Menu = "BankaHareketler" )]
  public Task<ActionResult> Ekle( [FromBody] BankaHareketReq req ) => EkleAsync( req );

  /// <summary>
  /// Bulk insert sits on the toplu segment so that it does not collide with the single-record POST
  /// on the base route.
  /// </summary>
  [HttpPost( "toplu" )]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "BankaHareketler" )]
  public Task<ActionResult> TopluEkle( [FromBody] List<BankaHareketReq> istekler ) => TopluEkleAsync( istekler );

  /// <summary>
  /// The route id and the body request are bound separately and both are passed to GuncelleAsync.
  /// </summary>
  [HttpPut( "{id}" )]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "BankaHareketler" )]
  public Task<ActionResult> Guncelle( [FromRoute] Guid id, [FromBody] BankaHareketReq req ) => GuncelleAsync( id, req );

  [HttpDelete( "{id}" )]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Deleting, Definition = "Sil", Menu = "BankaHareketler" )]
  public Task<ActionResult> Sil( [FromRoute] Guid id ) => SilAsync( id );
}
