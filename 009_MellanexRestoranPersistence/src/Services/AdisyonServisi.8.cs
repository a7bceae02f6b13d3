using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Projections;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi(RestoranDbContext context, IHttpContextAccessor httpContextAccessor)
    : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>(context, httpContextAccessor),
        IAdisyonServisi
{
    public async Task<MellanexResultDto<IEnumerable<AdisyonKampanyaRes>>> KampanyalariGetirAsync(Guid adisyonId)
    {
        var result = new MellanexResultDto<IEnumerable<AdisyonKampanyaRes>>();
        // Only open bills get a campaign list; any other state returns Conflict.
        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon is null)
            return result.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        var kurallar = await _kampanyaServisi.AktifKurallariGetirAsync();
        var (kalemler, baglam) = await KampanyaSepetiHazirlaAsync(adisyon);

        var bilgiler = await _context.Kampanyalar
            .Where(k => !k.RowIsDeleted && k.RowIsActive)
            .Select(k => new { k.Id, k.Kod, k.Aciklama })
            .ToListAsync();

        // Higher priority comes first; rules with equal priority are ordered by name so the list
        // order is stable.
        var liste = kurallar
            .OrderByDescending(k => k.Oncelik)
            .ThenBy(k => k.Ad)
            .Select(k =>
                new AdisyonKampanyaRes(
                    k.Kod,
                    _kampanyaKatalogu.Ada(k.Kod),
                    k.TemelAciklama(baglam, bilgiler),
                    kalemler.Any(kalem => kalem.UygunKuraliKodlari.Contains(k.Kod))))
            .ToList();

        result.Result = liste;
        return result;
    }

    /// <summary>
    /// Returns null when the table can be used; otherwise the status code and message to send back.
    /// The checks run in order, so a missing id gives BadRequest before any database query.
    /// </summary>
    public async Task<(System.Net.HttpStatusCode Durum, string? Mesaj)?> MasaKullanimDogrulaAsync(
        Guid? masaId,
        Guid? haricAdisyonId)
    {
        if (!masaId.HasValue)
            return (System.Net.HttpStatusCode.BadRequest, "Masa satışı için masa seçilmelidir.");

        var masaVar = await _context.Masalar.AnyAsync(w =>
            w.Id == masaId.Value &&
            w.RowIsActive &&
            !w.RowIsDeleted);
        if (!masaVar)
            return (System.Net.HttpStatusCode.NotFound, "Masa bulunamadı.");

        // An assignment counts only if its row is active and the bill it points to is still open,
        // so rows left over from closed or deleted bills do not block the table.
        var adisyonAtamasi = await _context.AdisyonMasalari.AnyAsync(w =>
            w.MasaId == masaId.Value &&
            w.RowIsActive &&
            !w.RowIsDeleted &&
            (haricAdisyonId == null || w.AdisyonId != haricAdisyonId.Value) &&
            _context.Adisyonlar.Any(a =>
                a.Id == w.AdisyonId &&
                a.Durum == AdisyonDurumu.Acik &&
                !a.RowIsDeleted));
        if (adisyonAtamasi)
            return (System.Net.HttpStatusCode.Conflict, "Seçilen masada açık adisyon var.");

        return null;
    }
}
