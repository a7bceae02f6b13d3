/*
 * Handles income slips through the shared restaurant CRUD base, adding a side movement on the
 * context when a slip is added. For a Cari payment that has a CariId, a collection entry is added
 * to the current-account movements, but only if an active staff id is found. Otherwise, if a
 * KasaId is given, a cash entry is added instead. Dates are relabelled as unspecified, with the
 * clock value unchanged, both here and when filling the entity. ToDto adds the linked account and
 * cash names to the slip fields.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Domain.Entities.Common;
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

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>Gelir fişi. Tahsilat (Cari) ise cari hareketi oluşturur; değilse kasa varsa kasa hareketi oluşturur.</summary>
public class GelirFisiServisi : RestoranCrudServisi<GelirFisi, GelirFisiReq, GelirFisiRes>, IGelirFisiServisi
{
    /// <summary>
    /// Used only to stamp the current staff id on the current-account movement.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;

    public GelirFisiServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi,
        IAktifPersonelServisi aktifPersonelServisi)
        : base(context, localizer, olayYayinServisi)
        => _aktifPersonelServisi = aktifPersonelServisi;

    protected override DbSet<GelirFisi> Table => _context.GelirFisleri;

    protected override async Task AddValidAsync(MellanexResultDto<GelirFisiRes> status, GelirFisiReq dto)
    {
        // Only the DateTimeKind label is changed, not the value, so 14:30 UTC stays 14:30. The
        // movement gets the same wall-clock value as the slip's Tarih.
        var saat = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        // A Cari slip with no CariId skips this branch and falls through to the cash branch below.
        if (dto.OdemeTipi == GelirOdemeTipi.Cari && dto.CariId is not null)
        {
            var personelId = await _aktifPersonelServisi.IdGetirAsync();
            // With no active staff id, no movement of any kind is added, because the cash branch
            // is not tried.
            if (personelId is not null)
                _context.CariHareketleri.Add(new CariHareket
                {
                    CariId        = dto.CariId.Value,
                    PersonelId    = personelId.Value,
                    Tur           = CariHareketTuru.Tahsilat,
                    Tutar         = dto.Tutar,
                    Aciklama      = "Gelir fişi (tahsilat)",
                    HareketTarihi = saat
                });
        }
        else if (dto.KasaId is not null)
            _context.KasaHareketleri.Add(new KasaHareket
            {
                KasaId = dto.KasaId.Value,
                Tur    = KasaHareketTuru.Giris,
                Tarih  = saat,
                Tutar  = dto.Tutar,
                Aciklama = "Gelir fişi"
            });
    }

    /// <summary>
    /// The result is an expression tree so it can be used as a query projection. The null checks
    /// leave the names null for slips without a linked account or cash box.
    /// </summary>
    protected override Expression<Func<GelirFisi, GelirFisiRes>> ToDto() => e => new GelirFisiRes
    {
        Id = e.Id, Baslik = e.Baslik, CariId = e.CariId, CariAdi = e.Cari == null ? null : e.Cari.Ad,
        KasaId = e.KasaId, KasaAdi = e.Kasa == null ? null : e.Kasa.Ad, Tarih = e.Tarih, Tutar = e.Tutar,
        KdvOrani = e.KdvOrani, OdemeTipi = e.OdemeTipi, BelgeNo = e.BelgeNo, Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Copies each request field, and maps Aktif onto RowIsActive.
    /// </summary>
    protected override Task ToEntityAsync(ref GelirFisi entity, GelirFisiReq dto)
    {
        entity.Baslik = dto.Baslik; entity.CariId = dto.CariId; entity.KasaId = dto.KasaId;
        entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        entity.Tutar = dto.Tutar; entity.KdvOrani = dto.KdvOrani; entity.OdemeTipi = dto.OdemeTipi;
        entity.BelgeNo = dto.BelgeNo; entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
