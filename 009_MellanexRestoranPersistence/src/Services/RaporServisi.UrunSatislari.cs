/*
 * Builds a per-product sales report for paid, non-deleted bills closed within a day range, limited
 * either to quick sales or to every other sale type. Item rows are grouped by product in the
 * database, summing active quantity and amount and counting cancelled and complimentary quantities
 * separately. Products with none of these quantities are dropped. Two further queries reuse the
 * same UTC bounds and module filter to supply receipt counts per product and for the whole report.
 * Average prices and revenue shares are then derived in memory, and rows are sorted by amount
 * descending, then by name.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services;

public partial class RaporServisi : IRaporServisi
{
    public async Task<MellanexResultDto<UrunSatisRaporRes>> UrunSatislariGetirAsync(
        DateTime baslangicTarihi, DateTime bitisTarihi, RaporModulu modul)
    {
        var sonuc = new MellanexResultDto<UrunSatisRaporRes>();

        // Tarih bileşeni (saat bilgisi yok sayılır) — bitis dahil.
        var gunBaslangic = DateTime.SpecifyKind(baslangicTarihi, DateTimeKind.Unspecified).Date;
        var gunBitis = DateTime.SpecifyKind(bitisTarihi, DateTimeKind.Unspecified).Date;
        // A same-day range passes; only an end day strictly before the start day returns 400.
        if (gunBitis < gunBaslangic)
            return sonuc.Set(HttpStatusCode.BadRequest, "Bitiş tarihi başlangıç tarihinden önce olamaz.");

        var baslangic = KokpitDonemHesaplayici.UtcyeCevir(gunBaslangic);
        // The end bound is one tick before the next day's converted start, so 1 to 3 March spans
        // from 1 March 00:00 up to just before 4 March 00:00, covering all of the last day.
        var bitis = KokpitDonemHesaplayici.UtcyeCevir(gunBitis.AddDays(1)).AddTicks(-1);

        // The two branches split bills into disjoint sets: quick sales only, or everything else.
        var hizliSatisMi = modul == RaporModulu.HizliSatis;

        // 1) Kalem seviyesinde ürün bazında grupla.
        var kalemSatirlari = await _context.AdisyonKalemleri
            .AsNoTracking()
            .Where(w => !w.RowIsDeleted
                     && w.Adisyon.Durum == AdisyonDurum.Odendi
                     && !w.Adisyon.RowIsDeleted
                     && w.Adisyon.KapanisTarihi >= baslangic
                     && w.Adisyon.KapanisTarihi <= bitis
                     && (hizliSatisMi
                            ? w.Adisyon.SatisTipi == SatisTipi.HizliSatis
                            : w.Adisyon.SatisTipi != SatisTipi.HizliSatis))
            .GroupBy(g => new
            {
                g.UrunId,
                g.Urun.UrunKodu,
                UrunAdi = g.Urun.Ad,
                g.Urun.SatisBirimi,
                KategoriAdi = g.Urun.Kategori != null ? g.Urun.Kategori.Ad : null
            })
            .Select(s => new UrunSatisSatiriRes
            {
                UrunId = s.Key.UrunId,
                UrunKodu = s.Key.UrunKodu,
                UrunAdi = s.Key.UrunAdi,
                KategoriAdi = s.Key.KategoriAdi,
                SatisBirimi = s.Key.SatisBirimi,
                ToplamMiktar = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.Miktar : 0),
                ToplamTutar = s.Sum(x => x.Durum == KalemDurum.Aktif ? x.SatirToplam : 0),
                IptalMiktari = s.Sum(x => x.Durum == KalemDurum.Iptal ? x.Miktar : 0),
                IkramMiktari = s.Sum(x => x.Durum == KalemDurum.Ikram ? x.Miktar : 0)
            })
            .ToListAsync();

        // Boş satırlar (hiç miktar yok) hariç.
        var satirlar = kalemSatirlari
            .Where(w => w.ToplamMiktar > 0 || w.IptalMiktari > 0 || w.IkramMiktari > 0)
            .ToList();

        // 2) Fiş Sayısı — ürün bazında ayrı sorgu.
        var fisSayilari = await UrunBasinaFisSayisiGetirAsync(baslangic, bitis, hizliSatisMi);

        // This total is taken after empty rows are removed and is the base for every row's share.
        var toplamTutar = satirlar.Sum(s => s.ToplamTutar);
        foreach (var satir in satirlar)
        {
            // A product with no entry in the receipt-count map gets 0.
            satir.FisSayisi = fisSayilari.TryGetValue(satir.UrunId, out var fs) ? fs : 0;
            // For example, 150 over 4 units gives 37.5. A product with only cancelled or
            // complimentary items has zero active quantity and gets 0 instead of a division by
            // zero.
            satir.OrtalamaBirimFiyat = satir.ToplamMiktar > 0 ? Math.Round(satir.ToplamTutar / satir.ToplamMiktar, 2) : 0;
            // For example, 150 out of 600 gives 25.00. Each share is rounded on its own, so the
            // shares may not add up to exactly 100.
            satir.CiroPayi = toplamTutar > 0 ? Math.Round(satir.ToplamTutar / toplamTutar * 100, 2) : 0;
        }

        // Header dates are the local day dates, not the UTC bounds. The header receipt count comes
        // from its own query, not from the row counts.
        sonuc.Result = new UrunSatisRaporRes
        {
            BaslangicTarihi = gunBaslangic,
            BitisTarihi = gunBitis,
            Modul = modul,
            UrunCesidi = satirlar.Count,
            ToplamMiktar = satirlar.Sum(s => s.ToplamMiktar),
            ToplamTutar = toplamTutar,
            FisSayisi = await FisSayisiGetirAsync(baslangic, bitis, hizliSatisMi),
            Satirlar = satirlar
                .OrderByDescending(o => o.ToplamTutar)
                .ThenBy(o => o.UrunAdi)
                .ToList()
        };

        return sonuc;
    }
}
