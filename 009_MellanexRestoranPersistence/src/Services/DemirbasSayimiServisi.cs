/*
 * Maps DemirbasSayimi entities to and from their request and response DTOs for the shared
 * RestoranCrudServisi base, pointing that base at the DemirbasSayimlari set of RestoranDbContext.
 * ToDto supplies a read projection and ToEntityAsync copies request fields onto an entity, both as
 * protected overrides for the base class to use.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using Mellanex.Library.CRUD.Abstractions.Services.Common;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Library.Localization;
using Mellanex.Library.Localization.Exceptions;

namespace Mellanex.Restoran.Persistence.Services
{
    public class DemirbasSayimiServisi : RestoranCrudServisi<DemirbasSayimi, DemirbasSayimiReq, DemirbasSayimiRes>, IDemirbasSayimiServisi
    {
        public DemirbasSayimiServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
        {
        }
        protected override DbSet<DemirbasSayimi> Table => _context.DemirbasSayimlari;

        protected override Expression<Func<DemirbasSayimi, DemirbasSayimiRes>> ToDto()
        {
            // Kept as an expression tree so a query provider can translate it. If it is evaluated
            // in memory instead, the null check makes DemirbasAdi null when Demirbas is not
            // loaded, rather than throwing.
            return e => new DemirbasSayimiRes()
            {
                Id = e.Id,
                DemirbasId = e.DemirbasId,
                DemirbasAdi = e.Demirbas == null ? null : e.Demirbas.Ad,
                Tarih = e.Tarih,
                Durum = e.Durum,
                Aciklama = e.Aciklama,
                Aktif = e.RowIsActive
            };
        }

        protected override Task ToEntityAsync(ref DemirbasSayimi entity, DemirbasSayimiReq dto)
        {
            entity.DemirbasId = dto.DemirbasId;
            // SpecifyKind keeps the clock value but marks it Unspecified, so a Utc or Local time
            // from the request is stored without any time-zone conversion.
            entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
            entity.Durum = dto.Durum;
            entity.Aciklama = dto.Aciklama;
            entity.RowIsActive = dto.Aktif;
            // Nothing here awaits; the completed Task only satisfies the async signature.
            return Task.CompletedTask;
        }
    }
}
