/*
 * Serves CRUD and bulk-insert endpoints for banks, with each action delegating to a
 * MellanexCrudController helper that uses IBankaServisi as its service. Class-level attributes
 * require the Mellanex scheme, the accounting licence module and the finans.banka feature for
 * every action. The manager role is added only on the writing actions.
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
[OzellikKisiti( "finans.banka" )]
public class BankalarController :
      MellanexCrudController<BankaReq, BankaRes, IBankaServisi>
{
  /// <summary>
  /// No field is kept here, because the base class holds the service for all the helpers.
  /// </summary>
  public BankalarController( IBankaServisi servis ) : base( servis )
  {
  }

  [HttpGet]
  [AuthorizeDefinition( ActionType = ActionType.Reading, Definition = "Listele", Menu = "Bankalar" )]
  public Task<ActionResult> Listele( ODataQueryOptions<BankaRes> queryOptions ) => ListeleAsync( queryOptions );

  /// <summary>
  /// A non-Guid id fails binding and, because of ApiController, is rejected with a 400 before
  /// GetirAsync is called.
  /// </summary>
  [HttpGet( "{id}" )]
  [AuthorizeDefinition( ActionType = ActionType.Reading, Definition = "Id ile getir", Menu = "Bankalar" )]
  public Task<ActionResult> Getir( [FromRoute] Guid id ) => GetirAsync( id );

  [HttpPost]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Writing, Definition = "Ekle", Menu = "Bankalar" )]
  public Task<ActionResult> Ekle( [FromBody] BankaReq req ) => EkleAsync( req );

  /// <summary>
  /// Accepts a JSON array of BankaReq. An empty array still binds and reaches TopluEkleAsync, which
  /// decides how to handle it.
  /// </summary>
  [HttpPost( "toplu" )]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Writing, Definition = "Toplu ekle", Menu = "Bankalar" )]
  public Task<ActionResult> TopluEkle( [FromBody] List<BankaReq> istekler ) => TopluEkleAsync( istekler );

  [HttpPut( "{id}" )]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Updating, Definition = "Güncelle", Menu = "Bankalar" )]
  public Task<ActionResult> Guncelle( [FromRoute] Guid id, [FromBody] BankaReq req ) => GuncelleAsync( id, req );

  /// <summary>
  /// Deletion needs only the route id, and no body is read.
  /// </summary>
  [HttpDelete( "{id}" )]
  [RolKisiti( PersonelRol.Yonetici )]
  [AuthorizeDefinition( ActionType = ActionType.Deleting, Definition = "Sil", Menu = "Bankalar" )]
  public Task<ActionResult> Sil( [FromRoute] Guid id ) => SilAsync( id );
}
