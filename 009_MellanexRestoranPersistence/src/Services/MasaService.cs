/*
 * Supplies Masa-specific rules to the shared RestoranCrudServisi pipeline: a per-salon
 * duplicate-number check, a lookup of a soft-deleted row with the same salon and number, a query
 * projection to MasaRes, and entity filling that builds MasaNo from the salon code.
 * RezervasyonAyarlaAsync sets or clears the reservation fields, saves, publishes an event on the
 * Pos channel, then re-reads the row through the same projection. Reserving and deleting are both
 * refused while the table has a non-deleted Adisyon in the Acik state.
 */
using System.Net;
using System.Linq.Expressions;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Services.Common;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Entities;

namespace Mellanex.Restoran.Persistence.Services;

public class MasaService(Mellanex.Restoran.Persistence.Contexts.RestoranDbContext context, Microsoft.Extensions.Localization.IStringLocalizer<Mellanex.Library.Localization.MellanexResource> localizer, IOlayYayinServisi olayYayinServisi)
    : RestoranCrudServisi<Masa, MasaReq, MasaRes>(context, localizer, olayYayinServisi), IMasaService
{
    #region Fields

    /// <summary>
    /// Upper length limit that Kirp applies to both the reservation note and the customer text;
    /// longer trimmed values keep only their first 120 characters.
    /// </summary>
    private const int RezerveNotuUzunlugu = 120;

    #endregion

    #region Properties

    protected override DbSet<Masa> Table => _context.Masalar;

    #endregion

    #region Methods

    protected override async Task AddValidAsync(MellanexResultDto<MasaRes> status, MasaReq dto)
        => await BenzersizDegilseHataVerAsync(status, w => w.SalonId == dto.SalonId
                                                        && w.Numara == dto.Numara
                                                        && !w.RowIsDeleted, "Bu salonda aynı masa numarası zaten var.");

    /// <summary>
    /// Ignores query filters so rows with RowIsDeleted set become visible, and matches the same
    /// salon and number pair that AddValidAsync checks among live rows.
    /// </summary>
    protected override Task<Masa?> SilinmisKaydiBulAsync(MasaReq dto)
        => Table.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.SalonId == dto.SalonId && w.Numara == dto.Numara && w.RowIsDeleted);

    /// <summary>
    /// SubeAdi comes from a correlated subquery on Subeler, so EF must translate this expression
    /// inside a query. A missing Salon yields null names and a Sira of 0.
    /// </summary>
    protected override Expression<Func<Masa, MasaRes>> ToDto() => entity => new()
    {
        Id = entity.Id,
        SubeId = entity.SubeId,
        SubeAdi = _context.Subeler
            .Where(w => w.Id == entity.SubeId)
            .Select(s => s.Ad)
            .FirstOrDefault(),
        SalonId = entity.SalonId,
        SalonAdi = entity.Salon == null ? null : entity.Salon.Ad,
        SalonKodu = entity.Salon == null ? null : entity.Salon.Kod,
        SalonSira = entity.Salon == null ? (short)0 : entity.Salon.Sira,
        Numara = entity.Numara,
        MasaNo = entity.MasaNo,
        Kapasite = entity.Kapasite,
        RezerveMi = entity.RezerveMi,
        RezerveNotu = entity.RezerveNotu,
        RezerveSaati = entity.RezerveSaati,
        RezerveMusteri = entity.RezerveMusteri,
        RezerveBosDakika = entity.RezerveBosDakika,
        Aktif = entity.RowIsActive
    };

    protected override Task ToEntityAsync(ref Masa entity, MasaReq dto)
        => AlanlariDoldurAsync(entity, dto);

    private async Task AlanlariDoldurAsync(Masa entity, MasaReq dto)
    {
        // Reads only the salon code. If no salon matches dto.SalonId, null is passed to
        // MasaAdiUretici.Uret.
        string? salonKodu = await _context.Salonlar
            .Where(w => w.Id == dto.SalonId)
            .Select(s => s.Kod)
            .FirstOrDefaultAsync();

        entity.SalonId = dto.SalonId;
        entity.Numara = dto.Numara;
        entity.MasaNo = MasaAdiUretici.Uret(salonKodu, dto.Numara);
        entity.Kapasite = dto.Kapasite;
        entity.RowIsActive = dto.Aktif;
    }

    public async Task<MellanexResultDto<MasaRes>> RezervasyonAyarlaAsync(Guid masaId, MasaRezervasyonReq req)
    {
        MellanexResultDto<MasaRes> status = new();

        Masa? masa = await Table.FirstOrDefaultAsync(w => w.Id == masaId && !w.RowIsDeleted);

        if (masa == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Masa bulunamadı.");
        }

        // Only setting a reservation checks for an open Adisyon, so clearing a reservation is
        // always allowed once the table is found.
        if (req.RezerveMi && await MasadaAcikAdisyonVarMiAsync(masaId))
        {
            return status.Set(HttpStatusCode.Conflict, "Açık adisyonu olan masa rezerve edilemez.");
        }

        masa.RezerveMi = req.RezerveMi;
        // When RezerveMi is false, every reservation field is reset to null, so old details do not
        // survive a cancellation.
        masa.RezerveNotu = req.RezerveMi ? Kirp(req.Not) : null;
        masa.RezerveSaati = req.RezerveMi ? req.Saat : null;
        masa.RezerveMusteri = req.RezerveMi ? Kirp(req.Musteri) : null;
        masa.RezerveBosDakika = req.RezerveMi ? req.BosDakika : null;

        await _context.SaveChangesAsync();

        // Runs after SaveChangesAsync, so the event follows a persisted change. The event name is
        // chosen from the new RezerveMi value.
        await OlayYayinlaAsync(masa);

        // Re-reads the row through ToDto so the response carries the salon and branch data rather
        // than only the tracked entity's own columns.
        status.Result = await Table
            .Where(w => w.Id == masaId)
            .Select(ToDto())
            .FirstAsync();

        return status;
    }

    private Task<bool> MasadaAcikAdisyonVarMiAsync(Guid masaId)
        => _context.Adisyonlar.AnyAsync(w => w.MasaId == masaId
                                             && w.Durum == AdisyonDurum.Acik
                                             && !w.RowIsDeleted);

    private Task OlayYayinlaAsync(Masa masa)
        => olayYayinServisi.YayinlaAsync(
            OlayKanal.Pos,
            "Masa",
            masa.Id,
            masa.RezerveMi ? "MasaRezerveEdildi" : "MasaRezervasyonuKaldirildi",
            new { MasaId = masa.Id, masa.MasaNo, masa.RezerveMi, masa.RezerveNotu, masa.RezerveSaati });

    /// <summary>
    /// For example, "  Ali  " becomes "Ali", null or whitespace-only input becomes null, and a
    /// 130-character trimmed string is cut to its first 120 characters.
    /// </summary>
    private static string? Kirp(string? deger)
    {
        if (string.IsNullOrWhiteSpace(deger))
        {
            return null;
        }

        string temiz = deger.Trim();

        return temiz.Length > RezerveNotuUzunlugu
            ? temiz[..RezerveNotuUzunlugu]
            : temiz;
    }

    /// <summary>
    /// Runs the base checks first. The || short-circuits, so KullanimdaHatasiVer is called only
    /// when an open Adisyon exists, and its bool result is then returned.
    /// </summary>
    protected override async Task<bool> DeleteValid(MellanexResultDto status, Masa entity)
    {
        if (!await base.DeleteValid(status, entity))
        {
            return false;
        }

        return !await _context.Adisyonlar
                   .AnyAsync(w => w.MasaId == entity.Id
                                  && w.Durum == AdisyonDurum.Acik
                                  && !w.RowIsDeleted)
               || KullanimdaHatasiVer(status, "Masada açık adisyon olduğu için silinemez.");
    }

    #endregion
}
