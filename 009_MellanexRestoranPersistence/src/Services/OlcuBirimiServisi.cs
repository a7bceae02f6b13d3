/*
 * Manages units of measure through the shared restaurant CRUD base, supplying only the table, the
 * projection and the field mapping, with no validation or delete rules of its own.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Data;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services;

#region Ölçü Birimi Servisi
public class OlcuBirimiServisi : RestoranCrudServisi<OlcuBirimi, OlcuBirimiReq, OlcuBirimiRes>, IOlcuBirimiServisi
{
    public OlcuBirimiServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
    { }

    protected override DbSet<OlcuBirimi> Table => _context.OlcuBirimleri;

    /// <summary>
    /// Projection to the response shape, where the row's RowIsActive flag is exposed as Aktif.
    /// </summary>
    protected override Expression<Func<OlcuBirimi, OlcuBirimiRes>> ToDto() => e => new OlcuBirimiRes
    {
        Id = e.Id,
        Ad = e.Ad,
        Kisaltma = e.Kisaltma,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Copies the name, abbreviation and active flag as sent, with no trimming, defaults or checks,
    /// and completes synchronously.
    /// </summary>
    protected override Task ToEntityAsync(ref OlcuBirimi entity, OlcuBirimiReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Kisaltma = dto.Kisaltma;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
#endregion
