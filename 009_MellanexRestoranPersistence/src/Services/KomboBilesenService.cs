/*
 * Supplies the combo-component specifics for a generic CRUD service over the KomboBilesenleri
 * table, and the base class calls these overrides. They cover a duplicate check on the
 * combo/component product pair, a lookup of a soft-deleted row with that same pair, a projection
 * to the response, and the copying of request fields onto the entity.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class KomboBilesenService :
	RestoranCrudServisi<KomboBilesen, KomboBilesenReq, KomboBilesenRes>,
	IKomboBilesenService
{
	public KomboBilesenService(
		RestoranDbContext context,
		IStringLocalizer<MellanexResource> localizer,
		IOlayYayinServisi olayYayinServisi)
		: base(context, localizer, olayYayinServisi)
	{
	}

	protected override DbSet<KomboBilesen> Table => _context.KomboBilesenleri;

	protected override async Task AddValidAsync(MellanexResultDto<KomboBilesenRes> status, KomboBilesenReq dto)
	{
		// Fails the request by recording this message in status when a row already links the same
		// combo product to the same component product.
		await BenzersizDegilseHataVerAsync(status,
			w => w.KomboUrunId == dto.KomboUrunId && w.BilesenUrunId == dto.BilesenUrunId,
			"Bu bileşen bu menüye zaten eklenmiş.");
	}

	protected override Task<KomboBilesen?> SilinmisKaydiBulAsync(KomboBilesenReq dto)
	{
		// IgnoreQueryFilters lets rows excluded by global query filters still match, and the
		// RowIsDeleted condition restricts the result to soft-deleted rows.
		return Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.KomboUrunId == dto.KomboUrunId
			&& w.BilesenUrunId == dto.BilesenUrunId && w.RowIsDeleted);
	}

	protected override Expression<Func<KomboBilesen, KomboBilesenRes>> ToDto()
	{
		// Kept as an expression so EF can translate it into the query, and the null checks leave
		// the names null when a navigation is absent.
		return entity => new KomboBilesenRes
		{
			Id = entity.Id,
			KomboUrunId = entity.KomboUrunId,
			KomboUrunAdi = entity.KomboUrun == null ? null : entity.KomboUrun.Ad,
			BilesenUrunId = entity.BilesenUrunId,
			BilesenUrunAdi = entity.BilesenUrun == null ? null : entity.BilesenUrun.Ad,
			Adet = entity.Adet,
			Aktif = entity.RowIsActive,
		};
	}

	protected override Task ToEntityAsync(ref KomboBilesen entity, KomboBilesenReq dto)
	{
		entity.KomboUrunId = dto.KomboUrunId;
		entity.BilesenUrunId = dto.BilesenUrunId;
		// A quantity of zero or less is stored as 1, so -3 becomes 1 while 2 stays 2.
		entity.Adet = dto.Adet <= 0 ? 1 : dto.Adet;
		entity.RowIsActive = dto.Aktif;
		return Task.CompletedTask;
	}
}
