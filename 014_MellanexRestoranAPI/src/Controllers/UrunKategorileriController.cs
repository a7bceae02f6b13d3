/*
 * Exposes product categories under api/UrunKategorileri through the generic helpers of
 * MellanexCrudController, plus one action that serves a category photo as raw bytes. Unlike the
 * stock controllers, it has no module or feature attribute at class level. Access here rests on
 * authentication, the per-action definitions and, for writes, RolKisiti.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.Http;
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
[Authorize(AuthenticationSchemes="Mellanex")]
public class UrunKategorileriController : MellanexCrudController<UrunKategoriReq, UrunKategoriRes, IUrunKategoriService>
{
    /// <summary>
    /// Second reference to the same service instance given to the base, kept so that Foto can call
    /// FotoGetirAsync directly.
    /// </summary>
    private IUrunKategoriService _kategoriServisi;
    public UrunKategorileriController(IUrunKategoriService servis) : base(servis) => _kategoriServisi = servis;

	/// <summary>Kategori fotografi (WebP).</summary>
	[HttpGet("{id}/foto")]
	[Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
		ActionType = Mellanex.Auth.Application.Enums.ActionType.Reading,
		Definition = "Id ile getir", Menu = "UrunKategorileri")]
	public async Task<ActionResult> Foto([FromRoute] Guid id)
	{
		// A null result and an empty array both get 404. Otherwise the bytes are returned as they
		// are, with the content type set to image/webp; the controller does not inspect them.
		var bytes = await _kategoriServisi.FotoGetirAsync(id);
		return (bytes == null || bytes.Length == 0)
			? NotFound()
			: File(bytes, "image/webp");
	}

	/// <summary>
	/// Like Foto and Getir, listing carries no RolKisiti, so any caller who passes the definition
	/// check can read categories.
	/// </summary>
	[HttpGet]
	[Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
		ActionType = Mellanex.Auth.Application.Enums.ActionType.Reading,
		Definition = "Listele", Menu = "UrunKategorileri")]
	public Task<ActionResult> Listele(ODataQueryOptions<UrunKategoriRes> queryOptions)
		=> ListeleAsync(queryOptions);

	[HttpGet("{id}")]
	[Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
		ActionType = Mellanex.Auth.Application.Enums.ActionType.Reading,
		Definition = "Id ile getir", Menu = "UrunKategorileri")]
	public Task<ActionResult> Getir([FromRoute] Guid id)
		=> GetirAsync(id);

	[HttpPost]
	[RolKisiti(PersonelRol.Yonetici)]
	[Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
		ActionType = Mellanex.Auth.Application.Enums.ActionType.Writing,
		Definition = "Ekle", Menu = "UrunKategorileri")]
	public Task<ActionResult> Ekle([FromBody] UrunKategoriReq req)
		=> EkleAsync(req);

	/// <summary>
	/// The whole list goes to TopluEkleAsync in one call under the "Toplu ekle" definition rather
	/// than "Ekle".
	/// </summary>
	[HttpPost("toplu")]
	[RolKisiti(PersonelRol.Yonetici)]
	[Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
		ActionType = Mellanex.Auth.Application.Enums.ActionType.Writing,
		Definition = "Toplu ekle", Menu = "UrunKategorileri")]
	public Task<ActionResult> TopluEkle([FromBody] List<UrunKategoriReq> istekler)
		=> TopluEkleAsync(istekler);

	[HttpPut("{id}")]
	[RolKisiti(PersonelRol.Yonetici)]
	[Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
		ActionType = Mellanex.Auth.Application.Enums.ActionType.Updating,
		Definition = "Güncelle", Menu = "UrunKategorileri")]
	public Task<ActionResult> Guncelle([FromRoute] Guid id, [FromBody] UrunKategoriReq req)
		=> GuncelleAsync(id, req);

	[HttpDelete("{id}")]
	[RolKisiti(PersonelRol.Yonetici)]
	[Mellanex.Auth.Application.CustomAttributes.AuthorizeDefinition(
		ActionType = Mellanex.Auth.Application.Enums.ActionType.Deleting,
		Definition = "Sil", Menu = "UrunKategorileri")]
	public Task<ActionResult> Sil([FromRoute] Guid id)
		=> SilAsync(id);
}
