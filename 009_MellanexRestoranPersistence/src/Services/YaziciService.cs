/*
 * Manages printer records through the shared restaurant CRUD base, scoped by the active branch
 * where names are checked. The base calls these overrides to check name uniqueness, find a
 * soft-deleted record with the same name, project entities to responses and map requests onto
 * entities. Mapping normalizes the request values. When a printer is saved as the default, the
 * default flag is cleared on the other cash-desk printers through the same context.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services
{
    public class YaziciService : RestoranCrudServisi<Yazici, YaziciReq, YaziciRes>, IYaziciService
    {
        public YaziciService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
            : base(context, localizer, olayYayinServisi)
        {
        }

        protected override DbSet<Yazici> Table => _context.Yazicilar;

        /// <summary>
        /// Only undeleted printers of the active branch count, so the same name may still exist in
        /// another branch or on a deleted row.
        /// </summary>
        protected override async Task AddValidAsync(MellanexResultDto<YaziciRes> status, YaziciReq dto)
        {
            await BenzersizDegilseHataVerAsync(status,
                w => w.Ad == dto.Ad && w.SubeId == AktifSubeId && !w.RowIsDeleted,
                "Bu yazıcı adı zaten kullanılıyor.");
        }

        protected override Task<Yazici?> SilinmisKaydiBulAsync(YaziciReq dto)
        {
            // IgnoreQueryFilters is required because this query must match deleted rows. It
            // returns the deleted printer with the same name in the active branch, or null if
            // there is none.
            return Table.IgnoreQueryFilters()
                .FirstOrDefaultAsync(w => w.Ad == dto.Ad && w.SubeId == AktifSubeId && w.RowIsDeleted);
        }

        protected override Expression<Func<Yazici, YaziciRes>> ToDto()
        {
            // The branch name is read by a subquery on Subeler inside the same projection, so it
            // is resolved within the query rather than through a navigation.
            return entity => new YaziciRes
            {
                Id = entity.Id,
                SubeId = entity.SubeId,
                SubeAdi = _context.Subeler
                    .FirstOrDefault(w => w.Id == entity.SubeId)!
                    .Ad,
                Ad = entity.Ad,
                Tip = entity.Tip,
                KullanimYeri = entity.KullanimYeri,
                Adres = entity.Adres,
                Port = entity.Port,
                KarakterGenisligi = entity.KarakterGenisligi,
                KarakterKumesi = entity.KarakterKumesi,
                UstBilgi = entity.UstBilgi,
                AltBilgi = entity.AltBilgi,
                VarsayilanMi = entity.VarsayilanMi,
                OtomatikMutfakFisi = entity.OtomatikMutfakFisi,
                OtomatikOdemeFisi = entity.OtomatikOdemeFisi,
                Aktif = entity.RowIsActive
            };
        }

        protected override Task ToEntityAsync(ref Yazici entity, YaziciReq dto)
        {
            entity.Ad = dto.Ad;
            entity.Tip = dto.Tip;
            entity.KullanimYeri = dto.KullanimYeri;
            entity.Adres = dto.Adres.Trim();
            // For example, a Tcp printer sent with Port 0 is stored with 9100, and a Windows
            // printer is stored with 0 whatever port was sent.
            entity.Port = BaglantiDegeri(dto.Tip, dto.Port);
            entity.KarakterGenisligi = dto.KarakterGenisligi;
            // A character set left undetermined (0) is stored as Pc857, so the entity never keeps the
            // undetermined value.
            entity.KarakterKumesi = dto.KarakterKumesi == 0
                ? YaziciKarakterKumesi.Pc857
                : dto.KarakterKumesi;
            entity.UstBilgi = string.IsNullOrWhiteSpace(dto.UstBilgi) ? null : dto.UstBilgi.Trim();
            entity.AltBilgi = string.IsNullOrWhiteSpace(dto.AltBilgi) ? null : dto.AltBilgi.Trim();
            // Flags are kept only for the matching usage place. For example, a Mutfak printer sent
            // with VarsayilanMi true stores false, and automatic kitchen slips apply only to
            // Mutfak.
            entity.VarsayilanMi = dto.KullanimYeri == YaziciKullanimYeri.Kasa && dto.VarsayilanMi;
            entity.OtomatikMutfakFisi = dto.KullanimYeri == YaziciKullanimYeri.Mutfak && dto.OtomatikMutfakFisi;
            entity.OtomatikOdemeFisi = dto.KullanimYeri == YaziciKullanimYeri.Kasa && dto.OtomatikOdemeFisi;
            entity.RowIsActive = dto.Aktif;

            // When the printer is not a default, a completed task is returned and no query runs.
            if (!entity.VarsayilanMi)
            {
                return Task.CompletedTask;
            }

            return DigerVarsayilanlariKaldirAsync(entity.Id);
        }

        private static int BaglantiDegeri(YaziciTip tip, int deger)
        {
            if (tip == YaziciTip.Windows || tip == YaziciTip.Windows)
            {
                return 0;
            }
            // A positive Tcp port passes through unchanged, as does any value for other types.
            if (tip == YaziciTip.Tcp && deger <= 0)
            {
                return 9100;
            }
            return deger;
        }

        private async Task DigerVarsayilanlariKaldirAsync(Guid haricId)
        {
            // This loads every other undeleted Kasa printer currently marked as default, excluding
            // the printer being saved.
            var diger = await Table.Where(w => w.Id != haricId
                && w.KullanimYeri == YaziciKullanimYeri.Kasa
                && w.VarsayilanMi
                && !w.RowIsDeleted)
                .ToListAsync();
            foreach (var item in diger)
            {
                // Only tracked entities are changed here and nothing is saved, so these changes
                // persist only when the context is saved later.
                item.VarsayilanMi = false;
            }
        }
    }
}
