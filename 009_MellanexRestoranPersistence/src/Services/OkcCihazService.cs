/*
 * Manages OKC device records through the shared restaurant CRUD base, copying connection, framing
 * and timeout settings from the request onto the entity and projecting entities into the response
 * shape. When a request marks a device as default, every other non-deleted device flagged as
 * default has its flag cleared, keeping at most one default. Those flag changes are made on
 * tracked entities and reach the database only when the context is later saved.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Data;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services
{
    #region OKC Cihaz Servisi
    public class OkcCihazService : RestoranCrudServisi<OkcCihaz, OkcCihazReq, OkcCihazRes>, IOkcCihazService
    {
        public OkcCihazService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
            IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
        { }

        protected override DbSet<OkcCihaz> Table => _context.OkcCihazlari;

        protected override Expression<Func<OkcCihaz, OkcCihazRes>> ToDto() => entity =>
            new OkcCihazRes
            {
                Id = entity.Id,
                Ad = entity.Ad,
                CihazTipi = entity.CihazTipi,
                Aktarim = entity.Aktarim,
                KopruAdresi = entity.KopruAdresi,
                CihazAdresi = entity.CihazAdresi,
                CihazPortu = entity.CihazPortu,
                SeriPortu = entity.SeriPortu,
                TerminalSeriNo = entity.TerminalSeriNo,
                Cerceveleme = entity.Cerceveleme,
                UzunlukModu = entity.UzunlukModu,
                Saglama = entity.Saglama,
                ZamanAsimiMs = entity.ZamanAsimiMs,
                VarsayilanMi = entity.VarsayilanMi,
                Aktif = entity.RowIsActive,
            };

        protected override Task ToEntityAsync(ref OkcCihaz entity, OkcCihazReq dto)
        {
            // Async methods cannot take ref parameters, so the work is delegated to a separate
            // async method that receives the entity reference by value; reassigning entity there
            // would not reach the caller.
            return AlanlariDoldurAsync(entity, dto);
        }

        private async Task AlanlariDoldurAsync(OkcCihaz entity, OkcCihazReq dto)
        {
            entity.Ad = dto.Ad;
            entity.CihazTipi = dto.CihazTipi;
            entity.Aktarim = dto.Aktarim;
            entity.KopruAdresi = dto.KopruAdresi;
            entity.CihazAdresi = dto.CihazAdresi;
            entity.CihazPortu = dto.CihazPortu;
            entity.SeriPortu = dto.SeriPortu;
            // A missing serial number is stored as an empty string rather than null.
            entity.TerminalSeriNo = dto.TerminalSeriNo ?? string.Empty;
            entity.Cerceveleme = dto.Cerceveleme;
            entity.UzunlukModu = dto.UzunlukModu;
            entity.Saglama = dto.Saglama;
            entity.ZamanAsimiMs = dto.ZamanAsimiMs;
            entity.VarsayilanMi = dto.VarsayilanMi;
            entity.RowIsActive = dto.Aktif;

            // Clearing only happens when this device becomes default; saving a device with
            // VarsayilanMi false leaves other defaults as they are, so there may be no default at
            // all.
            if (dto.VarsayilanMi)
                await DigerVarsayilanlariKaldirAsync(entity.Id);
        }

        private async Task DigerVarsayilanlariKaldirAsync(Guid cihazId)
        {
            // Excludes the current device by Id and skips soft-deleted rows explicitly; the query
            // also passes through any global filters on the set.
            var digerleri = await Table
                .Where(w => w.VarsayilanMi && w.Id != cihazId && !w.RowIsDeleted)
                .ToListAsync();

            foreach (var cihaz in digerleri)
            {
                // No save here: the cleared flags are persisted with the rest of the pending
                // changes when the context is saved.
                cihaz.VarsayilanMi = false;
            }
        }
    }
    #endregion
}
