/*
 * Manages payment types through the shared restaurant CRUD base. It points the base at the
 * OdemeTipleri set, supplies the projection to the response shape, and maps requests onto entities
 * while normalising related flags. Incoming enum values are checked with Enum.IsDefined and
 * replaced by fallbacks, so NakitMi, CariMi, KasayaGirer and EntegrasyonluMu are computed from the
 * type and provider rather than taken as sent. Adds are guarded by a name check, soft-deleted rows
 * are found by name, and deletion is refused while non-deleted payments still reference the type.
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
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Odemeler;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services
{
    #region Ödeme Tipi Servisi
    public class OdemeTipiService : RestoranCrudServisi<OdemeTipi, OdemeTipiReq, OdemeTipiRes>, IOdemeTipiService
    {
        public OdemeTipiService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
            IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
        { }

        protected override DbSet<OdemeTipi> Table => _context.OdemeTipleri;

        protected override Task<OdemeTipi?> SilinmisKaydiBulAsync(OdemeTipiReq dto)
        {
            // IgnoreQueryFilters lets the lookup see rows that global filters would hide; the
            // RowIsDeleted condition then limits it to soft-deleted rows whose name equals the
            // request's.
            return Table.IgnoreQueryFilters()
                .FirstOrDefaultAsync(w => w.RowIsDeleted && w.Ad == dto.Ad);
        }

        protected override async Task AddValidAsync(MellanexResultDto<OdemeTipiRes> status, OdemeTipiReq dto)
        {
            // Passes a same-name predicate and the duplicate message to the base uniqueness check,
            // which reports through status.
            await BenzersizDegilseHataVerAsync(status, w => w.Ad == dto.Ad, "Bu ödeme tipi zaten tanımlı.");
        }

        protected override Expression<Func<OdemeTipi, OdemeTipiRes>> ToDto() => entity =>
            new OdemeTipiRes
            {
                Id = entity.Id,
                Ad = entity.Ad,
                NakitMi = entity.NakitMi,
                KasayaGirer = entity.KasayaGirer,
                CariMi = entity.CariMi,
                Tur = entity.Tur,
                EntegrasyonluMu = entity.EntegrasyonluMu,
                OkcyeGonderilsinMi = entity.OkcyeGonderilsinMi,
                OkcIslemTuru = entity.OkcIslemTuru,
                ParaCekmecesiAcilsin = entity.ParaCekmecesiAcilsin,
                Saglayici = entity.Saglayici,
                Sira = entity.Sira,
                Aktif = entity.RowIsActive,
            };

        protected override Task ToEntityAsync(ref OdemeTipi entity, OdemeTipiReq dto)
        {
            entity.Ad = dto.Ad;
            // Tur is set first because NakitMi, CariMi and KasayaGirer derive from it. For
            // example, Tur Cari with CariMi false and KasayaGirer true gives NakitMi false, CariMi
            // true and KasayaGirer false; an undefined Tur falls back to Nakit, giving NakitMi
            // true.
            entity.Tur = Enum.IsDefined(dto.Tur) ? dto.Tur : OdemeTuru.Nakit;
            entity.NakitMi = entity.Tur == OdemeTuru.Nakit;
            entity.CariMi = dto.CariMi || entity.Tur == OdemeTuru.Cari;
            entity.KasayaGirer = dto.KasayaGirer && !entity.CariMi;
            entity.OkcyeGonderilsinMi = dto.OkcyeGonderilsinMi;
            entity.OkcIslemTuru = OkcIslemTuruCoz(dto);
            entity.ParaCekmecesiAcilsin = dto.ParaCekmecesiAcilsin;
            // Runs after Tur is assigned because the provider keep-rule reads entity.Tur.
            SaglayiciyiUygula(entity, dto);
            entity.Sira = dto.Sira;
            entity.RowIsActive = dto.Aktif;
            return Task.CompletedTask;
        }

        private static OkcIslemTuru? OkcIslemTuruCoz(OdemeTipiReq dto)
        {
            // When the type is not sent to the OKC device the operation kind is stored as null;
            // otherwise a missing or undefined value defaults to KartOkutulur.
            if (!dto.OkcyeGonderilsinMi) return null;
            return dto.OkcIslemTuru is { } tur && Enum.IsDefined(tur)
                ? tur
                : OkcIslemTuru.KartOkutulur;
        }

        private static void SaglayiciyiUygula(OdemeTipi entity, OdemeTipiReq dto)
        {
            var cozulen = SaglayiciCoz(dto);
            // A request with an undefined provider value keeps an existing provider that still fits
            // the type instead of clearing it, so an invalid value cannot silently drop an integration.
            if (cozulen == OdemeSaglayicisi.Yok && entity.Saglayici != OdemeSaglayicisi.Yok
                && !Enum.IsDefined(dto.Saglayici)
                && OdemeSaglayiciKatalogu.EntegrasyonDestekliyorMu(entity.Tur)
                && OdemeSaglayiciKatalogu.TureUygunMu(entity.Saglayici, entity.Tur))
                return;

            entity.Saglayici = cozulen;
            // EntegrasyonluMu is true exactly when the resolved provider is not Yok; the early
            // return above leaves both fields unchanged.
            entity.EntegrasyonluMu = cozulen != OdemeSaglayicisi.Yok;
        }

        private static OdemeSaglayicisi SaglayiciCoz(OdemeTipiReq dto)
        {
            // Each check falls back to Yok: an undefined provider, a requested type without
            // integration support, or a provider the catalogue rejects for that type. The checks
            // use the request's Tur as sent.
            if (!Enum.IsDefined(dto.Saglayici))
                return OdemeSaglayicisi.Yok;
            if (!OdemeSaglayiciKatalogu.EntegrasyonDestekliyorMu(dto.Tur))
                return OdemeSaglayicisi.Yok;
            return OdemeSaglayiciKatalogu.TureUygunMu(dto.Saglayici, dto.Tur)
                ? dto.Saglayici
                : OdemeSaglayicisi.Yok;
        }

        protected override async Task<bool> DeleteValid(MellanexResultDto status, OdemeTipi entity)
        {
            // Base rules run first, and the usage query runs only if they pass.
            if (!await base.DeleteValid(status, entity))
                return false;

            // Only non-deleted payments count, so soft-deleted payments do not block deleting the
            // type.
            var kullaniliyor = await _context.Odemeler
                .AnyAsync(w => w.OdemeTipiId == entity.Id && !w.RowIsDeleted);

            return !kullaniliyor || KullanimdaHatasiVer(status,
                "Ödeme tipi geçmiş ödemelerde kullanıldığı için silinemez.");
        }
    }
    #endregion
}
