/*
 * Maps expense receipt requests to GiderFisi entities and back through the CRUD base class, using
 * the GiderFisleri set. When a receipt is paid on account and names a cari, the add hook also adds
 * a debt movement (CariHareket) for the active staff member to the same context. That movement is
 * only added here, not saved. Both the receipt date and the movement date have their kind cleared
 * before storage.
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

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Gider fişi servisi. Cari hesaptan ödenen fişte aktif personel adına cari borç hareketi eklenir.
/// </summary>
public class GiderFisiServisi
    : RestoranCrudServisi<GiderFisi, GiderFisiReq, GiderFisiRes>, IGiderFisiServisi
{
    /// <summary>
    /// Supplies the active staff member's id. When it returns null, no debt movement is recorded.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;

    public GiderFisiServisi(
        RestoranDbContext context,
        IStringLocalizer<MellanexResource> localizer,
        IOlayYayinServisi olayYayinServisi,
        IAktifPersonelServisi aktifPersonelServisi) : base(context, localizer, olayYayinServisi)
    => _aktifPersonelServisi = aktifPersonelServisi;

    protected override DbSet<GiderFisi> Table => _context.GiderFisleri;

    protected override async Task AddValidAsync(MellanexResultDto<GiderFisiRes> status, GiderFisiReq dto)
    {
        // Cari hesaptan ödenen giderde aktif personel adına borç hareketi eklenir
        if (dto.OdemeTipi == GiderOdemeTipi.Cari && dto.CariId is not null)
        {
            // If no active staff member is resolved, the receipt still goes ahead, only without
            // the debt movement.
            var personelId = await _aktifPersonelServisi.IdGetirAsync();

            // The movement copies the receipt amount and date. The date kind is cleared to
            // Unspecified, as in ToEntityAsync, so neither value is tagged as UTC or local.
            if (personelId is not null)
                _context.CariHareketleri.Add(new CariHareket
                {
                    CariId = dto.CariId.Value,
                    PersonelId = personelId.Value,
                    Tur = CariHareketTuru.Borc,
                    Tutar = dto.Tutar,
                    Aciklama = "Gider fişi",
                    HareketTarihi = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified)
                });
        }
    }

    /// <summary>
    /// The projection is kept as an expression so it can be translated into the query. A missing
    /// navigation yields a null name instead of failing.
    /// </summary>
    protected override Expression<Func<GiderFisi, GiderFisiRes>> ToDto() => e => new GiderFisiRes
    {
        Id = e.Id,
        GiderTuruId = e.GiderTuruId,
        GiderTuruAdi = e.GiderTuru == null ? null : e.GiderTuru.Ad,
        MasrafMerkeziId = e.MasrafMerkeziId,
        MasrafMerkeziAdi = e.MasrafMerkezi == null ? null : e.MasrafMerkezi.Ad,
        CariId = e.CariId,
        CariAdi = e.Cari == null ? null : e.Cari.Ad,
        Tarih = e.Tarih,
        Tutar = e.Tutar,
        KdvOrani = e.KdvOrani,
        OdemeTipi = e.OdemeTipi,
        BelgeNo = e.BelgeNo,
        Aciklama = e.Aciklama,
        Aktif = e.RowIsActive
    };

    /// <summary>
    /// Copies every request field except Id onto the entity. Aktif maps to RowIsActive, so
    /// deactivating a receipt is an ordinary field update.
    /// </summary>
    protected override Task ToEntityAsync(ref GiderFisi entity, GiderFisiReq dto)
    {
        entity.GiderTuruId = dto.GiderTuruId;
        entity.MasrafMerkeziId = dto.MasrafMerkeziId;
        entity.CariId = dto.CariId;
        // Keeps the clock value but removes any UTC or local tag before storage.
        entity.Tarih = DateTime.SpecifyKind(dto.Tarih, DateTimeKind.Unspecified);
        entity.Tutar = dto.Tutar;
        entity.KdvOrani = dto.KdvOrani;
        entity.OdemeTipi = dto.OdemeTipi;
        entity.BelgeNo = dto.BelgeNo;
        entity.Aciklama = dto.Aciklama;
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }
}
