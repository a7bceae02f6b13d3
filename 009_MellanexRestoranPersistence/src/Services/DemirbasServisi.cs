/*
 * Maps Demirbas entities for the shared RestoranCrudServisi base and adds a depreciation-schedule
 * query. AmortismanCizelgesiAsync loads one record without tracking and computes its yearly rows
 * with AmortismanHesaplayici. It then takes the current book value from the latest row that is not
 * after the present UTC year. ToDto and ToEntityAsync are the projection and copy overrides used
 * by the base.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using Mellanex.Library.CRUD.Abstractions.Services.Common;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Library.Localization;
using Mellanex.Library.Localization.Exceptions;

namespace Mellanex.Restoran.Persistence.Services
{
    public class DemirbasServisi : RestoranCrudServisi<Demirbas, DemirbasReq, DemirbasRes>, IDemirbasServisi
    {
        public DemirbasServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi) : base(context, localizer, olayYayinServisi)
        {
        }
        protected override DbSet<Demirbas> Table => _context.Demirbaslar;

        public async Task<AmortismanCizelgesiRes?> AmortismanCizelgesiAsync(Guid id)
        {
            // The lookup is read-only, so change tracking is skipped; an unknown id gives a null
            // response.
            var d = await _context.Demirbaslar.AsNoTracking().FirstOrDefaultAsync(x => x.Id == id);
            if (d == null) return null;

            // The schedule is recomputed from the purchase year, cost and rate on each call, not
            // read from stored rows.
            var satirlar = AmortismanHesaplayici.Hesapla(d.AlisTarihi.Year, d.AlisBedeli, d.AmortismanOrani, 2);
            // Bu yıl (veya geçmiş son yıl) satırı cari defter değeri
            var buYil = DateTime.UtcNow.Year;
            // This assumes the rows are in ascending year order. For rows covering years Y to Y+4
            // with the current year Y+2, it picks the Y+2 row. If the purchase year lies in the
            // future, no row qualifies and cari is null.
            var cari = satirlar.Where(s => s.Yil <= buYil).LastOrDefault();
            return new AmortismanCizelgesiRes
            {
                DemirbasId = d.Id,
                Ad = d.Ad,
                AlisBedeli = d.AlisBedeli,
                AmortismanOrani = d.AmortismanOrani,
                BirikmisAmortisman = cari?.BirikmisAmortisman ?? 0m,
                GuncelDefterDegeri = cari?.DefterDegeri ?? d.AlisBedeli,
                Satirlar = satirlar.Select(s => new AmortismanSatiriRes { Yil = s.Yil, DonemAmortismani = s.DonemAmortismani, BirikmisAmortisman = s.BirikmisAmortisman, DefterDegeri = s.DefterDegeri }).ToList()
            };
        }

        protected override Expression<Func<Demirbas, DemirbasRes>> ToDto()
        {
            return e => new DemirbasRes()
            {
                Id = e.Id,
                Ad = e.Ad,
                Kod = e.Kod,
                Kategori = e.Kategori,
                AlisTarihi = e.AlisTarihi,
                AlisBedeli = e.AlisBedeli,
                AmortismanOrani = e.AmortismanOrani,
                Durum = e.Durum,
                Aciklama = e.Aciklama,
                Aktif = e.RowIsActive
            };
        }

        protected override Task ToEntityAsync(ref Demirbas entity, DemirbasReq dto)
        {
            entity.Ad = dto.Ad;
            entity.Kod = dto.Kod;
            entity.Kategori = dto.Kategori;
            // The purchase date is stored with Kind cleared to Unspecified, and its clock value is
            // left unchanged.
            entity.AlisTarihi = DateTime.SpecifyKind(dto.AlisTarihi, DateTimeKind.Unspecified);
            entity.AlisBedeli = dto.AlisBedeli;
            entity.AmortismanOrani = dto.AmortismanOrani;
            entity.Durum = dto.Durum;
            entity.Aciklama = dto.Aciklama;
            entity.RowIsActive = dto.Aktif;
            // The copy is synchronous; the Task exists only for the override signature.
            return Task.CompletedTask;
        }
    }
}
