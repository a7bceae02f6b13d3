/*
 * Builds a purchase-analysis report from stock receipt movements that come from purchases within a
 * date window, together with purchase orders placed in the same window. OkuAsync first fixes the
 * window and loads the movements with one projected EF Core query. It then groups the movements
 * per stock item into price summaries and computes overall totals. Finally it loads the orders and
 * merges supplier names from both sources into per-supplier scorecards. The in-memory movement
 * list is shared read-only by the item, total and supplier steps.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>Satın alım analizi ham verisini okur ve özetler.</summary>
public class AlimAnaliziOkuyucu(RestoranDbContext context)
{
    public async Task<AlimAnaliziRes> OkuAsync(AlimAnaliziSorgusu sorgu, DateTime simdi)
    {
        // With no dates given, the window covers the 30 days ending on simdi. The end is moved to
        // the following midnight and used as an exclusive bound, so an end date of the 10th gives
        // bit = the 11th 00:00 and the whole of the 10th is included.
        var basDt = (sorgu.BaslangicTarihi ?? simdi.AddDays(-29)).Date;
        var bitDt = (sorgu.BitisTarihi ?? simdi).Date.AddDays(1);

        var hareketler = await HareketleriOkuAsync(sorgu, basDt, bitDt);

        // Grouping runs in memory after the query. Every group holds at least one movement, which
        // Kalem relies on when it reads the first and last entries.
        var kalemler = hareketler
            .GroupBy(g => g.StokKalemId)
            .Select(Kalem)
            .OrderByDescending(o => o.ToplamTutar)
            .ToList();

        var sonuc = new AlimAnaliziRes
        {
            ToplamTutar = hareketler.Sum(s => s.Tutar),
            AlimSayisi = hareketler.Count,
            KalemSayisi = kalemler.Count,
            TedarikciSayisi = hareketler.Select(s => s.TedarikciAdi).Distinct().Count(),
            FiyatiArtanKalem = kalemler.Count(k => k.DegisimYuzdesi > 0),
            SipariseBagliOran = hareketler.Count == 0
                ? 0m
                : Math.Round(hareketler.Count(h => h.SiparisNo != null) * 100m / hareketler.Count, 1),
            Kalemler = kalemler
        };

        sonuc.Tedarikciler = await TedarikcileriHesaplaAsync(hareketler, sorgu, basDt, bitDt, simdi);
        // Only the 300 newest movements are returned, while every total above is computed from the
        // full list.
        sonuc.Hareketler = hareketler.OrderByDescending(o => o.Tarih).Take(300).ToList();
        return sonuc;
    }

    private Task<List<AlimHareketiRes>> HareketleriOkuAsync(AlimAnaliziSorgusu sorgu, DateTime bas, DateTime bit)
    {
        var sorgular = context.StokHareketleri.Where(w => !w.RowIsDeleted
            && w.HareketTipi == StokHareketTipi.Giris
            && w.Kaynak == StokHareketKaynak.Alim
            && w.RowCreatedDate >= bas && w.RowCreatedDate < bit
            && w.StokKalem != null && !w.StokKalem!.RowIsDeleted);
        // The supplier and item filters are optional and narrow the query only when a value is
        // present.
        if (sorgu.TedarikciId is { } tedarikci) sorgular = sorgular.Where(w => w.TedarikciId == tedarikci);
        if (sorgu.StokKalemId is { } kalem) sorgular = sorgular.Where(w => w.StokKalemId == kalem);

        // The projection is translated to SQL. Order number, order price and batch number come
        // from correlated subqueries, which yield null when the link is absent. Tutar is rounded
        // to 2 decimals per movement, so every later total is a sum of rounded amounts.
        return sorgular.Select(h => new AlimHareketiRes
        {
            Id = h.Id,
            Tarih = h.RowCreatedDate,
            StokKalemId = h.StokKalemId,
            StokKalemAdi = h.StokKalem != null ? h.StokKalem!.Ad : null,
            Birim = h.StokKalem != null ? h.StokKalem!.Birim : StokBirim.Adet,
            TedarikciAdi = h.Tedarikci != null ? h.Tedarikci!.Ad : null,
            SiparisNo = context.SatinAlmaSiparisSatirlari
                .Where(w => w.Id == h.SatinAlmaSiparisSatiriId)
                .Select(s => s.SatinAlmaSiparisi.SiparisNo).FirstOrDefault(),
            SiparisFiyati = context.SatinAlmaSiparisSatirlari
                .Where(w => w.Id == h.SatinAlmaSiparisSatiriId)
                .Select(s => (decimal?)s.BirimFiyat).FirstOrDefault(),
            PartiNo = context.StokPartileri.Where(w => w.Id == h.StokPartiId).Select(s => s.PartiNo).FirstOrDefault(),
            Miktar = h.Miktar,
            BirimFiyat = h.BirimFiyat,
            Tutar = Math.Round(h.Miktar * h.BirimFiyat, 2),
            PersonelAdi = h.Personel != null ? h.Personel!.Ad + " " + h.Personel!.Soyad : null
        }).ToListAsync();
    }

    private static AlimKalemiRes Kalem(IGrouping<Guid, AlimHareketiRes> grup)
    {
        // Sorting by date makes the first entry the earliest price and the last the latest. Name,
        // unit and supplier are taken from the latest movement.
        var liste = grup.OrderBy(o => o.Tarih).ToList();
        var miktar = liste.Sum(s => s.Miktar);
        var tutar = liste.Sum(s => s.Tutar);
        var ilk = liste[0];
        var son = liste[^1];
        return new AlimKalemiRes
        {
            StokKalemId = grup.Key,
            Ad = son.StokKalemAdi ?? string.Empty,
            Birim = son.Birim,
            ToplamMiktar = miktar,
            ToplamTutar = tutar,
            OrtalamaFiyat = miktar == 0 ? 0m : Math.Round(tutar / miktar, 2),
            EnDusukFiyat = liste.Min(m => m.BirimFiyat),
            EnYuksekFiyat = liste.Max(m => m.BirimFiyat),
            IlkFiyat = ilk.BirimFiyat,
            SonFiyat = son.BirimFiyat,
            DegisimYuzdesi = SatinAlmaHesaplayici.FiyatDegisimYuzdesi(ilk.BirimFiyat, son.BirimFiyat),
            AlimSayisi = liste.Count,
            TedarikciSayisi = liste.Select(s => s.TedarikciAdi).Distinct().Count(),
            SonTedarikciAdi = son.TedarikciAdi,
            SonAlimTarihi = son.Tarih
        };
    }

    private async Task<List<AlimTedarikcisiRes>> TedarikcileriHesaplaAsync(List<AlimHareketiRes> hareketler,
        AlimAnaliziSorgusu sorgu, DateTime bas, DateTime bit, DateTime simdi)
    {
        var siparisler = await SiparisleriOkuAsync(sorgu, bas, bit);

        // Supplier names from orders and from movements are unioned, so a supplier with orders but
        // no receipts still appears with a zero amount. Movements and orders are matched by name,
        // not by id.
        return siparisler.Select(s => s.TedarikciAdi)
            .Concat(hareketler.Select(h => h.TedarikciAdi))
            .Distinct()
            .Select(ad => Tedarikci(ad, hareketler.Where(w => w.TedarikciAdi == ad).ToList(),
                siparisler.Where(w => w.TedarikciAdi == ad).ToList(), simdi))
            .OrderByDescending(o => o.ToplamTutar)
            .ToList();
    }

    private Task<List<AlimSiparisOzeti>> SiparisleriOkuAsync(AlimAnaliziSorgusu sorgu, DateTime bas, DateTime bit)
    {
        // Draft and cancelled orders are excluded. The supplier filter applies here, but the stock
        // item filter does not.
        var sorgular = context.SatinAlmaSiparisleri.Where(w => !w.RowIsDeleted
            && w.Durum != Domain.Enums.SatinAlmaDurumu.Taslak
            && w.Durum != Domain.Enums.SatinAlmaDurumu.Iptal
            && w.SiparisTarihi >= bas && w.SiparisTarihi < bit);
        if (sorgu.TedarikciId is { } tedarikci) sorgular = sorgular.Where(w => w.TedarikciId == tedarikci);

        return sorgular.Select(s => new AlimSiparisOzeti(s.TedarikciId, s.Tedarikci == null ? null : s.Tedarikci!.Ad,
                s.Durum, s.ToplamTutar, s.Satirlar.Where(w => !w.RowIsDeleted).Sum(t => t.TeslimAlinanTutar),
                s.BeklenenTeslimTarihi, s.SonTeslimTarihi))
            .ToListAsync();
    }

    private static AlimTedarikcisiRes Tedarikci(string ad, List<AlimHareketiRes> hareketler, List<AlimSiparisOzeti> siparisler, DateTime simdi)
    {
        // Orders count as completed when their status is TeslimAlindi or Kapandi. Only those
        // carrying both an expected and a last delivery date feed the on-time rate.
        var tamam = siparisler.Where(w => w.Durum is Domain.Enums.SatinAlmaDurumu.TeslimAlindi
            or Domain.Enums.SatinAlmaDurumu.Kapandi).ToList();
        var zamaninda = tamam.Where(w => w.Beklenen.HasValue && w.SonTeslim.HasValue).ToList();

        return new AlimTedarikcisiRes
        {
            TedarikciId = siparisler.FirstOrDefault()?.TedarikciId,
            TedarikciAdi = ad,
            AlimSayisi = hareketler.Count,
            ToplamTutar = hareketler.Sum(s => s.Tutar),
            SiparisSayisi = siparisler.Count,
            TamamlananSiparis = tamam.Count,
            GecikenSiparis = siparisler.Count(w => w.Durum == Domain.Enums.SatinAlmaDurumu.Gonderildi
                && w.Beklenen.HasValue && w.Beklenen.Value.Date < simdi.Date),
            EksikTeslimTutari = siparisler.Where(w => w.Durum == Domain.Enums.SatinAlmaDurumu.Kapandi)
                .Sum(s => Math.Max(0m, s.Toplam - s.Teslim)),
            ZamanindaTeslimOrani = zamaninda.Count == 0
                ? null
                : Math.Round(zamaninda.Count(z => z.SonTeslim!.Value.Date <= z.Beklenen!.Value.Date)
                    * 100m / zamaninda.Count, 1)
        };
    }
}

/// <summary>Tedarikçi puanlaması için sipariş özeti.</summary>
internal sealed record AlimSiparisOzeti(Guid? TedarikciId, string? TedarikciAdi, Domain.Enums.SatinAlmaDurumu Durum,
    decimal Toplam, decimal Teslim, DateTime? Beklenen, DateTime? SonTeslim);
