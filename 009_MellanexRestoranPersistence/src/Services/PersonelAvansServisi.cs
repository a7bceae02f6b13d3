/*
 * Stores personnel advance records through a shared CRUD base class, mapping requests onto
 * entities and projecting entities into responses with the employee's full name and the cash
 * register name. On add, when a cash register is given, it also queues an outflow cash movement
 * for the same amount and date in the same context.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Abstractions.Services.Common;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services
{
    public class PersonelAvansServisi(RestoranDbContext context,
                                  IStringLocalizer<MellanexResource> localizer,
                                  IOlayYayinServisi olayYayinServisi)
        : RestoranCrudServisi<PersonelAvans, PersonelAvansReq, PersonelAvansRes>(context, localizer, olayYayinServisi), IPersonelAvansServisi
    {
        protected override DbSet<PersonelAvans> Table => _context.PersonelAvanslari;

        /// <summary>
        /// The status object is never touched here, so this hook never rejects an add.
        /// </summary>
        protected override Task AddValidAsync(MellanexResultDto<PersonelAvansRes> status, PersonelAvansReq dto)
        {
            // Kasa seçildiyse, kaydederken seçilen kasadan kasa çıkış hareketi oluşturur.
            if (dto.KasaId.HasValue)
            {
                // The movement is only added to the context, so it is stored when that context's
                // changes are saved.
                _context.KasaHareketleri.Add(new KasaHareket
                {
                    KasaId = dto.KasaId.Value,
                    Tur = KasaHareketTuru.Cikis,
                    Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified),
                    Tutar = dto.Tutar,
                    Aciklama = "Personel avansı"
                });
            }

            return Task.CompletedTask;
        }

        protected override Expression<Func<PersonelAvans, PersonelAvansRes>> ToDto() => e => new PersonelAvansRes
        {
            Id = e.Id,
            PersonelId = e.PersonelId,
            PersonelAdi = e.Personel == null ? null : e.Personel.Ad + " " + e.Personel.Soyad,
            KasaId = e.KasaId,
            KasaAdi = e.Kasa == null ? null : e.Kasa.Ad,
            Tarih = e.Tarih,
            Tutar = e.Tutar,
            Durum = e.Durum,
            Aciklama = e.Aciklama,
            Aktif = e.RowIsActive
        };

        /// <summary>
        /// Updates run through here too, but no cash movement is created or changed, so editing
        /// KasaId or Tutar leaves earlier movements as they were.
        /// </summary>
        protected override Task ToEntityAsync(ref PersonelAvans entity, PersonelAvansReq dto)
        {
            entity.PersonelId = dto.PersonelId;
            entity.KasaId = dto.KasaId;
            entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
            entity.Tutar = dto.Tutar;
            entity.Durum = dto.Durum;
            entity.Aciklama = dto.Aciklama;
            entity.RowIsActive = dto.Aktif;
            return Task.CompletedTask;
        }
    }
}
