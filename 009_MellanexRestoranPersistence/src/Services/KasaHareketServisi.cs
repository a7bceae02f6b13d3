/*
 * Maps KasaHareket records between request, entity and response shapes for the generic
 * RestoranCrudServisi base, and on add may record a matching CariHareket. The base receives the
 * KasaHareketleri set through Table. ToEntityAsync copies request fields onto the entity, and
 * ToDto gives a projection expression that also pulls the related Kasa and Cari names.
 * AddValidAsync stages the extra CariHareket in the same context only when the request has a
 * CariId and an active staff id is found.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Persistence.Services;

public class KasaHareketServisi
    : RestoranCrudServisi<KasaHareket, KasaHareketReq, KasaHareketRes>, IKasaHareketServisi
{
    /// <summary>
    /// Supplies the id of the current staff member, which AddValidAsync stamps on the generated
    /// CariHareket.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;

    public KasaHareketServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi,
        IAktifPersonelServisi aktifPersonelServisi)
        : base(context, localizer, olayYayinServisi)
    {
        _aktifPersonelServisi = aktifPersonelServisi;
    }

    protected override DbSet<KasaHareket> Table
        => _context.KasaHareketleri;

    /// <summary>
    /// Cari ile bağlantılı kasa hareketi kaydedilirse —
    /// ilgili personel adına cari hesap hareketi de otomatik oluşturulur.
    /// </summary>
    protected override async Task AddValidAsync(
        MellanexResultDto<KasaHareketRes> status,
        KasaHareketReq dto)
    {
        if (dto.CariId.HasValue)
        {
            var personelId = await _aktifPersonelServisi.IdGetirAsync();
            // With no active staff id, no CariHareket is created and nothing reports it.
            if (personelId.HasValue)
            {
                // Add only tracks the new row in the context; it is written only when the context
                // is saved. A Giris request maps to Tahsilat, and every other Tur maps to Borc.
                _context.CariHareketleri.Add(new CariHareket
                {
                    CariId = dto.CariId.Value,
                    PersonelId = personelId.Value,
                    Tur = dto.Tur == KasaHareketTuru.Giris
                        ? CariHareketTuru.Tahsilat
                        : CariHareketTuru.Borc,
                    Tutar = dto.Tutar,
                    Aciklama = dto.Tur == KasaHareketTuru.Giris ? "Kasa girişi (tahsilat)" : "Kasa çıkışı (ödeme)",
                    HareketTarihi = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified)
                });
            }
        }
    }

    /// <summary>
    /// The navigation null checks set KasaAdi or CariAdi to null when the related Kasa or Cari is
    /// missing.
    /// </summary>
    protected override Expression<Func<KasaHareket, KasaHareketRes>> ToDto()
        => e => new KasaHareketRes
        {
            Id = e.Id,
            KasaId = e.KasaId,
            KasaAdi = e.Kasa != null ? e.Kasa.Ad : null,
            CariId = e.CariId,
            CariAdi = e.Cari != null ? e.Cari.Ad : null,
            Tur = e.Tur,
            Tarih = e.Tarih,
            Tutar = e.Tutar,
            BelgeNo = e.BelgeNo,
            Aciklama = e.Aciklama,
            Aktif = e.RowIsActive,
        };

    protected override Task ToEntityAsync(
        ref KasaHareket entity,
        KasaHareketReq dto)
    {
        entity.KasaId = dto.KasaId;
        entity.CariId = dto.CariId;
        entity.Tur = dto.Tur;
        // SpecifyKind keeps the clock value but clears any Utc or Local marker.
        entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        entity.Tutar = dto.Tutar;
        entity.BelgeNo = dto.BelgeNo;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
