/*
 * Builds stock reports from the restaurant database. GetirAsync loads active stock items into
 * memory to work out total value and critical shortfalls, then adds count differences and movement
 * totals for a date window, plus pending request and in-transit transfer counts. SayimGecmisiAsync
 * and SayimDetayiAsync list counts and show one count's lines. Two shared projection expressions
 * keep the count summary and difference rows the same across every query that uses them.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services;

public class StokRaporServisi : IStokRaporServisi
{
    private readonly RestoranDbContext _context;
    public StokRaporServisi(RestoranDbContext context)
    {
        _context = context;
    }

    public async Task<MellanexResultDto<StokRaporuRes>> GetirAsync(DateTime? baslangic, DateTime? bitis)
    {
        // The start defaults to 30 days before now (UTC) and is cut to midnight. The end becomes
        // midnight after the given end day, so the window is half-open [bas, bit) and still
        // includes movements late on the end day.
        DateTime bas = (baslangic ?? DateTime.UtcNow.AddDays(-30)).Date;
        DateTime bit = (bitis ?? DateTime.UtcNow).Date.AddDays(1);

        // Only active, non-deleted items are loaded. The date window does not apply here, so value
        // and critical figures reflect current stock.
        var kalemler =
            await _context.StokKalemleri.Where(w => w.RowIsActive && !w.RowIsDeleted)
                .Select(s => new { s.Id, s.Ad, s.Birim, s.MevcutMiktar, s.KritikSeviye, s.SonAlisFiyati })
                .ToListAsync();

        StokRaporuRes rapor = new StokRaporuRes
        {
            KalemSayisi = kalemler.Count,
            ToplamStokDegeri = kalemler.Sum(k => k.MevcutMiktar * k.SonAlisFiyati),
            KritikKalemler = kalemler.Where(k => k.MevcutMiktar <= k.KritikSeviye)
                .OrderBy(k => k.MevcutMiktar - k.KritikSeviye)
                .Select(k => new StokKritikSatiriRes
                {
                    StokKalemId = k.Id,
                    StokKalemAdi = k.Ad,
                    Birim = k.Birim,
                    MevcutMiktar = k.MevcutMiktar,
                    KritikSeviye = k.KritikSeviye,
                    Eksik = Math.Max(0, k.KritikSeviye - k.MevcutMiktar)
                }).ToList()
        };
        rapor.KritikKalemSayisi = rapor.KritikKalemler.Count;
        // The queries are awaited one after another because a single DbContext does not support
        // concurrent operations.
        rapor.SayimFarklari = await SayimFarklariniGetirAsync(bas, bit);
        rapor.HareketOzetleri = await HareketOzetiGetirAsync(bas, bit);
        // These two counts ignore the date window and count every non-deleted request or transfer
        // in the given state.
        rapor.BekleyenTalepSayisi = await _context.StokTalepleri.CountAsync(w => !w.RowIsDeleted && w.Durum == Domain.Enums.StokTalepDurumu.Bekliyor);
        rapor.YoldakiTransferSayisi = await _context.StokTransferleri.CountAsync(w => !w.RowIsDeleted && w.Durum == Domain.Enums.StokTransferDurumu.Yolda);

        return new MellanexResultDto<StokRaporuRes> { Result = rapor };
    }

    public async Task<MellanexResultDto<IEnumerable<StokSayimiRes>>> SayimGecmisiAsync(DateTime? baslangic, DateTime? bitis)
    {
        DateTime bas = (baslangic ?? DateTime.UtcNow.AddDays(-30)).Date;
        DateTime bit = (bitis ?? DateTime.UtcNow).Date.AddDays(1);

        List<StokSayimiRes> sayimlar = await _context.StokSayimlari
            .Where(w => !w.RowIsDeleted && w.SayimTarihi >= bas && w.SayimTarihi < bit)
            .OrderByDescending(o => o.SayimTarihi)
            .Select(OzetSecimi())
            .ToListAsync();

        MellanexResultDto<IEnumerable<StokSayimiRes>> sonuc = new MellanexResultDto<IEnumerable<StokSayimiRes>> { Result = sayimlar };
        // An empty result still carries the empty list but reports NoContent.
        if (sayimlar.Count == 0) sonuc.Set(HttpStatusCode.NoContent);
        return sonuc;
    }

    public async Task<MellanexResultDto<StokSayimiDetayRes>> SayimDetayiAsync(Guid sayimId)
    {
        MellanexResultDto<StokSayimiDetayRes> sonuc = new MellanexResultDto<StokSayimiDetayRes>();
        StokSayimiRes? ozet = await _context.StokSayimlari.Where(w => w.Id == sayimId && !w.RowIsDeleted).Select(OzetSecimi()).FirstOrDefaultAsync();
        // A missing or deleted count returns NotFound before any lines are queried.
        if (ozet is null) return sonuc.Set(HttpStatusCode.NotFound, "Sayım kaydı bulunamadı.");

        // The lines are the stock movements linked to this count, ordered by item name. A movement
        // with no item sorts as an empty name, so it comes first.
        List<StokSayimFarkiRes> satirlar = await _context.StokHareketleri
            .Where(w => w.StokSayimiId == sayimId && !w.RowIsDeleted)
            .OrderBy(o => o.StokKalem == null ? string.Empty : o.StokKalem.Ad)
            .Select(FarkSecimi())
            .ToListAsync();

        sonuc.Result = new StokSayimiDetayRes { Ozet = ozet, Satirlar = satirlar };
        return sonuc;
    }

    /// <summary>
    /// This returns an expression tree, not a delegate, so EF Core can translate the projection,
    /// including the null checks on Personel, into SQL.
    /// </summary>
    private static System.Linq.Expressions.Expression<Func<Domain.Entities.StokSayimi, StokSayimiRes>> OzetSecimi() =>
        sayim => new StokSayimiRes
        {
            Id = sayim.Id,
            SayimTarihi = sayim.SayimTarihi,
            PersonelAdi = sayim.Personel == null ? null : sayim.Personel.Ad + " " + sayim.Personel.Soyad,
            Ad = sayim.Ad,
            Durum = sayim.Durum,
            Aciklama = sayim.Aciklama,
            SayilanSatir = sayim.SayilanSatir,
            FarkliSatir = sayim.FarkliSatir,
            ToplamFark = sayim.ToplamFark,
            TutarEtkisi = sayim.TutarEtkisi
        };

    /// <summary>
    /// Fark is the after amount minus the before amount. For before 12, counted 10 and unit price
    /// 5, Fark is −2 and TutarEtkisi is −10. A movement with no item falls back to an empty name
    /// and the Adet unit.
    /// </summary>
    private static System.Linq.Expressions.Expression<Func<Domain.Entities.StokHareket, StokSayimFarkiRes>> FarkSecimi() =>
        s => new StokSayimFarkiRes
        {
            HareketId = s.Id,
            StokKalemId = s.StokKalemId,
            StokKalemAdi = s.StokKalem == null ? string.Empty : s.StokKalem.Ad,
            Birim = s.StokKalem == null ? Domain.Enums.StokBirim.Adet : s.StokKalem.Birim,
            OncekiMiktar = s.OncekiMiktar,
            SayilanMiktar = s.SonrakiMiktar,
            Fark = s.SonrakiMiktar - s.OncekiMiktar,
            TutarEtkisi = (s.SonrakiMiktar - s.OncekiMiktar) * s.BirimFiyat,
            PersonelAdi = s.Personel == null ? null : s.Personel.Ad + " " + s.Personel.Soyad,
            SayimTarihi = s.RowCreatedDate,
            Aciklama = s.Aciklama
        };

    /// <summary>
    /// Only count-type movements inside the window are returned, newest first.
    /// </summary>
    private async Task<List<StokSayimFarkiRes>> SayimFarklariniGetirAsync(DateTime bas, DateTime bit)
    {
        return await _context.StokHareketleri
            .Where(w => !w.RowIsDeleted && w.HareketTipi == Domain.Enums.StokHareketTipi.Sayim && w.RowCreatedDate >= bas && w.RowCreatedDate < bit)
            .OrderByDescending(o => o.RowCreatedDate)
            .Select(FarkSecimi())
            .ToListAsync();
    }

    private async Task<List<StokHareketOzetiRes>> HareketOzetiGetirAsync(DateTime bas, DateTime bit)
    {
        // Grouping and totals run in the database. Ordering by movement type happens in memory
        // after the results are loaded.
        return (await _context.StokHareketleri
            .Where(w => !w.RowIsDeleted && w.RowCreatedDate >= bas && w.RowCreatedDate < bit)
            .GroupBy(g => g.HareketTipi)
            .Select(g => new StokHareketOzetiRes
            {
                HareketTipi = g.Key,
                HareketSayisi = g.Count(),
                ToplamMiktar = g.Sum(s => s.Miktar)
            }).ToListAsync()).OrderBy(o => o.HareketTipi).ToList();
    }
}
