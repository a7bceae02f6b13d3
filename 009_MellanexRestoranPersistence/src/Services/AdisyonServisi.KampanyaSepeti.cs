/*
 * Builds the input for campaign evaluation on a bill. Its active, undeleted line items become
 * basket entries, which are paired with a context holding the current time, the sale type and the
 * basket total.
 */
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Persistence.Contexts;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    private async Task<(List<Domain.Hesaplamalar.KampanyaSepetKalemi>, Domain.Hesaplamalar.KampanyaBaglami)>
        KampanyaSepetiHazirlaAsync(Adisyon adisyon)
    {
        // Projects only the needed columns in one query, reaching KategoriId through the Urun
        // navigation.
        var sepetKalemleri = await _context.AdisyonKalemleri
            .Where(w => w.AdisyonId == adisyon.Id && !w.RowIsDeleted && w.Durum == Domain.Enums.KalemDurum.Aktif)
            .Select(s => new
            {
                s.UrunId,
                s.Urun.KategoriId,
                s.BirimFiyat,
                s.SecenekEkFiyat,
                s.Miktar,
                s.SatirToplam
            }).ToListAsync();

        // The unit price folds the option surcharge in, so BirimFiyat 40 plus SecenekEkFiyat 5
        // gives 45. SatirToplam is carried as stored, not recomputed.
        var sepet = sepetKalemleri.Select(s =>
                new Domain.Hesaplamalar.KampanyaSepetKalemi(s.UrunId, s.KategoriId, s.BirimFiyat + s.SecenekEkFiyat, s.Miktar, s.SatirToplam))
            .ToList();

        // Takes the local clock reading with its Kind set to Unspecified. The total sums stored
        // line totals, so an empty bill gives zero.
        var baglam = new Domain.Hesaplamalar.KampanyaBaglami(
            DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
            adisyon.SatisTipi.ToString(),
            null,
            sepet.Sum(k => k.SatirToplam));

        return (sepet, baglam);
    }
}
