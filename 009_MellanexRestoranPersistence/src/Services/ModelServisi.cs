/*
 * Maps between Model entities and their request/response DTOs so the shared restaurant CRUD base
 * can serve models. The base class receives the table to use, a projection for reads and a copy
 * step for writes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services
{
    public class ModelServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi) :
        RestoranCrudServisi<Model, ModelReq, ModelRes>(context, localizer, olayYayinServisi),
        IModelServisi,
        IRestoranCrudServisi<ModelReq, ModelRes>,
        ICommonGets<ModelRes>
    {
        /// <summary>
        /// Points the inherited CRUD operations at the Modeller set, so every query and save in the
        /// base runs against this table.
        /// </summary>
        protected override DbSet<Model> Table => _context.Modeller;

        protected override Expression<Func<Model, ModelRes>> ToDto() => e => new()
        {
            Id = e.Id,
            Ad = e.Ad,
            Kod = e.Kod,
            MarkaId = e.MarkaId,
            MarkaAdi = e.Marka == null ? null : e.Marka.Ad,
            Aciklama = e.Aciklama,
            Aktif = e.RowIsActive
        };

        protected override Task ToEntityAsync(ref Model entity, ModelReq dto)
        {
            entity.Ad = dto.Ad;
            entity.Kod = dto.Kod;
            entity.MarkaId = dto.MarkaId;
            entity.Aciklama = dto.Aciklama;
            entity.RowIsActive = dto.Aktif;
            // No asynchronous work happens here, so an already completed task is returned.
            return Task.CompletedTask;
        }
    }
}
