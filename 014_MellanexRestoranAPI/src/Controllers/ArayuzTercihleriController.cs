/*
 * Serves the sales-screen layout preference for a device application, plus personal categories and
 * their product lists. Every call is forwarded to IArayuzTercihiServisi and each result is wrapped
 * with MellanexResult. Only the Mellanex scheme is required, since none of the actions carries a
 * role, module or feature restriction.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Auth.Application.Enums;
using Mellanex.Library.Core.API.Controllers.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.API.Controllers;

// Satış ekranı düzeni ve kişisel kategorilerin tutulduğu API uçlarıdır.
[Route("api/[controller]")]
[ApiController]
[Authorize(AuthenticationSchemes = "Mellanex")]
public class ArayuzTercihleriController : MellanexController
{
  /// <summary>
  /// A single injected service is used by all six actions.
  /// </summary>
  private readonly IArayuzTercihiServisi servis;

  public ArayuzTercihleriController(IArayuzTercihiServisi servis)
  {
    this.servis = servis;
  }

  // Seçili cihaz uygulaması için arayüz tercihini döner.
  [HttpGet]
  [AuthorizeDefinition(ActionType = ActionType.Reading, Definition = "Arayüz tercihi", Menu = "ArayuzTercihleri")]
  public async Task<ActionResult> Getir([FromQuery] CihazUygulamasi uygulama)
  {
    // The CihazUygulamasi value is read from the query string, where ASP.NET Core accepts either
    // an enum member name or its numeric value.
    var sonuc = await servis.GetirAsync(uygulama);
    return MellanexResult(sonuc);
  }

  // Arayüz tercihini kaydeder.
  [HttpPut]
  [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Arayüz tercihini kaydet", Menu = "ArayuzTercihleri")]
  public async Task<ActionResult> Kaydet([FromBody] ArayuzTercihiReq istek)
  {
    // The PUT carries no id, so the route plays no part in identifying the preference being saved;
    // only the body and the service do.
    var sonuc = await servis.KaydetAsync(istek);
    return MellanexResult(sonuc);
  }

  // Kişisel kategori ekler.
  [HttpPost("kategoriler")]
  [AuthorizeDefinition(ActionType = ActionType.Writing, Definition = "Kişisel kategori ekle", Menu = "ArayuzTercihleri")]
  public async Task<ActionResult> KategoriEkle([FromBody] KisiselKategoriReq istek)
  {
    var sonuc = await servis.KategoriEkleAsync(istek);
    return MellanexResult(sonuc);
  }

  // Kişisel kategoriyi günceller.
  [HttpPut("kategoriler/{id}")]
  [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kişisel kategori güncelle", Menu = "ArayuzTercihleri")]
  public async Task<ActionResult> KategoriGuncelle([FromRoute] Guid id, [FromBody] KisiselKategoriReq istek)
  {
    // The category id comes from the route and the new values come from the body, and both are
    // passed to the service together.
    var sonuc = await servis.KategoriGuncelleAsync(id, istek);
    return MellanexResult(sonuc);
  }

  // Kişisel kategoriyi siler.
  [HttpDelete("kategoriler/{id}")]
  [AuthorizeDefinition(ActionType = ActionType.Deleting, Definition = "Kişisel kategori sil", Menu = "ArayuzTercihleri")]
  public async Task<ActionResult> KategoriSil([FromRoute] Guid id)
  {
    var sonuc = await servis.KategoriSilAsync(id);
    return MellanexResult(sonuc);
  }

  // Kategorinin ürün listesini ayarlar.
  [HttpPut("kategoriler/{id}/urunler")]
  [AuthorizeDefinition(ActionType = ActionType.Updating, Definition = "Kişisel kategori ürünleri", Menu = "ArayuzTercihleri")]
  public async Task<ActionResult> KategoriUrunleri([FromRoute] Guid id, [FromBody] KisiselKategoriUrunListesiReq istek)
  {
    // This is a nested route under the category: the route id selects the category and the body
    // carries the product list to be set for it.
    var sonuc = await servis.KategoriUrunleriniAyarlaAsync(id, istek);
    return MellanexResult(sonuc);
  }
}
