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
    // Mutfağa GÖNDERİLMİŞ bir kalemle AYNI taşıma anahtarı olan, GÜNCEL (iptal/sıfır miktar olmayan)
    // aktif kalemi bulur: ürün + birim fiyat + seçenek ek fiyatı + TAM SEÇENEK KÜMESİ.
    private async Task<AdisyonKalem?> MutfagaGonderilmisAktifKalemBulAsync(
        Guid adisyonId, Guid urunId, decimal guncelBirimFiyat, decimal guncelSecenekEkFiyat,
        HashSet<Guid> secenekIdleri)
    {
        // Options must be loaded here because the set comparison below runs in memory. Without the
        // Include, every candidate would look option-less and could match wrongly.
        var adayKalemler = await _context.AdisyonKalemleri
            .Include(i => i.Secenekler)
            .Where(w => w.AdisyonId == adisyonId
                     && w.UrunId == urunId
                     && w.Durum == Enums.TableEnums.AdisyonKalemDurum.Aktif
                     && !w.MutfagaGonderildi
                     && w.BirimFiyat == guncelBirimFiyat
                     && w.SecenekEkFiyat == guncelSecenekEkFiyat
                     && !w.RowIsDeleted)
            .ToListAsync();

        // Set equality is checked after loading because it does not translate to SQL. Duplicate
        // IDs collapse, and an empty set matches only items with no options. With no ordering
        // applied, which of several matches comes first is not fixed.
        return adayKalemler.FirstOrDefault(k =>
            k.Miktar > 0 &&
            k.Secenekler.Select(s => s.UrunSecenekGrupSeçenekId).ToHashSet().SetEquals(secenekIdleri));
    }

    private async Task<(List<Domain.Hesaplamalar.KampanyaSepetKalemi>, Domain.Hesaplamalar.KampanyaBaglami)>
        _sepetVeBaglamHazirlaAsync(Adisyon adisyon)
    {
        var sepetKalemleri = await _context.AdisyonKalemleri
            .Where(w => w.AdisyonId == adisyon.Id && !w.RowIsDeleted && w.Durum == Enums.TableEnums.AdisyonKalemDurum.Aktif)
            .Select(s => new
            {
                s.UrunId,
                s.Urun.KategoriId,
                s.BirimFiyat,
                s.SecenekEkFiyat,
                s.Miktar,
                s.SatirToplam
            }).ToListAsync();

        // The campaign unit price includes the option surcharge, so 50 + 5 gives 55.
        var sepet = sepetKalemleri.Select(s =>
                new Domain.Hesaplamalar.KampanyaSepetKalemi(s.UrunId, s.KategoriId, s.BirimFiyat + s.SecenekEkFiyat, s.Miktar, s.SatirToplam))
            .ToList();

        // Local wall-clock time is used with its kind cleared. An empty basket gives a total of 0.
        var baglam = new Domain.Hesaplamalar.KampanyaBaglami(
            DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
            adisyon.SatisTipi.ToString(),
            null,
            sepet.Sum(k => k.SatirToplam));

        return (sepet, baglam);
    }
}
