/*
 * Keeps transfer records between cash boxes and bank accounts by supplying the entity-specific
 * pieces to the generic RestoranCrudServisi. On add, AddValidAsync queues a cash or bank movement
 * for each filled endpoint id on the same context. Nothing here calls SaveChanges, so those
 * movements are written by whichever save later persists the transfer. ToDto is an expression, so
 * EF Core can translate the projection into the query, including the source and target names.
 * ToEntityAsync copies request fields onto an existing transfer for updates.
 */
using System.Linq.Expressions;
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

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Kasa/banka arası virman: kaydedilirken kaynaktan çıkış, hedefe giriş hareketi yazılır (ikisi virmanla aynı kayıtta).
/// </summary>
public class VirmanServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
    : RestoranCrudServisi<Virman, VirmanReq, VirmanRes>(context, localizer, olayYayinServisi), IVirmanServisi
{
    protected override DbSet<Virman> Table => _context.Virmanlar;

    protected override Task AddValidAsync(MellanexResultDto<VirmanRes> status, VirmanReq dto)
    {
        // Drops any Utc or Local tag without shifting the clock value, so a request time of 14:30
        // is stored on the movements as 14:30.
        var tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        // An empty or whitespace note gives just "Virman"; a note of "rent" gives "Virman: rent"
        // on every movement.
        var aciklama = string.IsNullOrWhiteSpace(dto.Aciklama) ? "Virman" : "Virman: " + dto.Aciklama;
        // Each of the four ids is checked on its own. A filled source writes an outflow and a
        // filled target writes an inflow, all with the same amount and date. A null id writes no
        // movement for that side.
        if (dto.KaynakKasaId is { } kaynakKasa)
            _context.KasaHareketleri.Add(new KasaHareket { KasaId = kaynakKasa, Tur = KasaHareketTuru.Cikis, Tarih = tarih, Tutar = dto.Tutar, Aciklama = aciklama });
        if (dto.KaynakBankaId is { } kaynakBanka)
            _context.BankaHareketleri.Add(new BankaHareket { BankaId = kaynakBanka, Tur = BankaHareketTuru.Cikis, Tarih = tarih, Tutar = dto.Tutar, Aciklama = aciklama });
        if (dto.HedefKasaId is { } hedefKasa)
            _context.KasaHareketleri.Add(new KasaHareket { KasaId = hedefKasa, Tur = KasaHareketTuru.Giris, Tarih = tarih, Tutar = dto.Tutar, Aciklama = aciklama });
        if (dto.HedefBankaId is { } hedefBanka)
            _context.BankaHareketleri.Add(new BankaHareket { BankaId = hedefBanka, Tur = BankaHareketTuru.Giris, Tarih = tarih, Tutar = dto.Tutar, Aciklama = aciklama });
        return Task.CompletedTask;
    }

    /// <summary>
    /// The source name prefers the cash box over the bank and is null when neither is set; the
    /// target name follows the same rule.
    /// </summary>
    protected override Expression<Func<Virman, VirmanRes>> ToDto() => e => new VirmanRes
    {
        Id = e.Id,
        Tarih = e.Tarih,
        Tutar = e.Tutar,
        KaynakKasaId = e.KaynakKasaId,
        KaynakBankaId = e.KaynakBankaId,
        HedefKasaId = e.HedefKasaId,
        HedefBankaId = e.HedefBankaId,
        KaynakAdi = e.KaynakKasa != null ? e.KaynakKasa.Ad : e.KaynakBanka != null ? e.KaynakBanka.Ad : null,
        HedefAdi = e.HedefKasa != null ? e.HedefKasa.Ad : e.HedefBanka != null ? e.HedefBanka.Ad : null,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>Güncelleme yalnız virman kaydını değiştirir; açılışta yazılan hareketlere dokunmaz.</summary>
    protected override Task ToEntityAsync(ref Virman entity, VirmanReq dto)
    {
        // Uses the same kind normalisation as on add, so edited and newly added transfers hold the
        // same clock value.
        entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        entity.Tutar = dto.Tutar;
        entity.KaynakKasaId = dto.KaynakKasaId;
        entity.KaynakBankaId = dto.KaynakBankaId;
        entity.HedefKasaId = dto.HedefKasaId;
        entity.HedefBankaId = dto.HedefBankaId;
        entity.Aciklama = dto.Aciklama;
        // The request's Aktif flag drives the row's active state.
        entity.RowIsActive = dto.Aktif;
        return Task.CompletedTask;
    }
}
