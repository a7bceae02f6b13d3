/*
 * Maps Depo entities to and from their request and response DTOs for the shared
 * RestoranCrudServisi base, which works against the Depolar set of RestoranDbContext.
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
    public class DepoServisi : RestoranCrudServisi<Depo, DepoReq, DepoRes>, IDepoServisi
    {
        public DepoServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
        {
        }
        protected override DbSet<Depo> Table => _context.Depolar;

        protected override Expression<Func<Depo, DepoRes>> ToDto()
        {
            // A field-for-field projection with no navigation properties, so it needs no null
            // handling. Aktif is read from RowIsActive.
            return e => new DepoRes()
            {
                Id = e.Id,
                Ad = e.Ad,
                Kod = e.Kod,
                Adres = e.Adres,
                Aciklama = e.Aciklama,
                Aktif = e.RowIsActive
            };
        }

        /// <summary>
        /// Overwrites each mapped field from the request, so a null Adres or Aciklama in the
        /// request clears the stored value.
        /// </summary>
        protected override Task ToEntityAsync(ref Depo entity, DepoReq dto)
        {
            entity.Ad = dto.Ad;
            entity.Kod = dto.Kod;
            entity.Adres = dto.Adres;
            entity.Aciklama = dto.Aciklama;
            entity.RowIsActive = dto.Aktif;
            // Completes synchronously; the Task only fits the async override.
            return Task.CompletedTask;
        }
    }
}
