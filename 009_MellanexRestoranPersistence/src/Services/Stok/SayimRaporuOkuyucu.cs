/*
 * Builds the report for one stock count. It loads the counted lines of the session and reads every
 * live stock item, plus any inactive item that was counted. For each item it works out the
 * expected quantity and the cost difference. It then flags items that had other stock movements
 * while the count was running. OkuAsync runs these queries one after another on the shared
 * context, builds a row per item through Beklenen and Satir, and hands the rows to Rapor for
 * totals and ordering.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

public class SayimRaporuOkuyucu
{
    private readonly RestoranDbContext _context;

    public SayimRaporuOkuyucu(RestoranDbContext context)
    {
        _context = context;
    }

    public async Task<SayimRaporuRes> OkuAsync(StokSayimi sayim)
    {
        var oturum = await new SayimOturumuOkuyucu(_context).OkuAsync(sayim.Id);
        // With no session the dictionary is empty, so the report lists the active items with
        // nothing counted. ToDictionary throws if the session holds two lines for the same item.
        var sayilanlar = (oturum?.Kalemler ?? new List<SayimKalemiRes>()).ToDictionary(k => k.StokKalemId);

        var kalemler = await KalemleriOkuAsync(sayilanlar.Keys);
        var oncekiler = await OncekiMiktarlarAsync(sayim);
        var hareketliler = await HareketlilerAsync(sayim);

        var satirlar = kalemler
            .Select(k => Satir(k, sayilanlar.GetValueOrDefault(k.Id), Beklenen(k, sayim, sayilanlar, oncekiler)))
            .ToList();

        // The movement flag is set after the rows exist because Satir has no access to the
        // movement set.
        satirlar.ForEach(s => s.SayimSirasindaHareketVarMi = hareketliler.Contains(s.StokKalemId));

        return Rapor(sayim, oturum, satirlar, await KapatanAsync(sayim));
    }

    private static decimal Beklenen(
        StokKalem kalem,
        StokSayimi sayim,
        Dictionary<Guid, SayimKalemiRes> sayilanlar,
        Dictionary<Guid, decimal> oncekiler)
    {
        // While the count is open, or if the item was not counted, the stored quantity is still
        // the pre-count figure. Once the count is closed, a counted item's stored quantity has
        // already been overwritten by the adjustment. In that case the first adjustment's previous
        // quantity is used; for example, if the count recorded 8 and the adjustment had
        // OncekiMiktar 10, the expected value is 10.
        if (sayim.Durum != Domain.Enums.StokSayimDurumu.Kapandi || !sayilanlar.TryGetValue(kalem.Id, out _))
        {
            return kalem.MevcutMiktar;
        }

        // If a counted item has no adjustment, the count matched the stock, so the counted value
        // doubles as the expected one.
        return oncekiler.TryGetValue(kalem.Id, out var onceki) ? onceki : sayilanlar[kalem.Id].Sayilan;
    }

    private Task<List<StokKalem>> KalemleriOkuAsync(IEnumerable<Guid> sayilanIdler)
    {
        var idler = sayilanIdler.ToList();

        return _context.StokKalemleri.AsNoTracking()
            .Where(w => !w.RowIsDeleted && (w.RowIsActive || idler.Contains(w.Id)))
            .ToListAsync();
    }

    // Aynı sayım bir kalem için birden çok düzeltme yapmış olabilir; ilk
    // düzeltmenin önceki miktarı kalemin "sayım öncesi" halidir.
    private Task<Dictionary<Guid, decimal>> OncekiMiktarlarAsync(StokSayimi sayim)
    {
        return _context.StokHareketleri
            .Where(w => w.StokSayimiId == sayim.Id && !w.RowIsDeleted)
            .GroupBy(g => g.StokKalemId)
            .Select(s => new { Key = s.Key, Onceki = s.OrderBy(o => o.RowCreatedDate).First().OncekiMiktar })
            .ToDictionaryAsync(k => k.Key, v => v.Onceki);
    }

    private async Task<HashSet<Guid>> HareketlilerAsync(StokSayimi sayim)
    {
        // An open count has no closing time, so the window runs up to the moment of the query.
        var bitis = sayim.KapanisTarihi ?? DateTime.UtcNow;

        var ids = await _context.StokHareketleri
            .Where(w => !w.RowIsDeleted
                && w.StokSayimiId != sayim.Id
                && w.RowCreatedDate >= sayim.RowCreatedDate && w.RowCreatedDate <= bitis)
            .Select(s => s.StokKalemId)
            .Distinct()
            .ToListAsync();

        return [.. ids];
    }

    private Task<string?> KapatanAsync(StokSayimi sayim) => _context.Personeller
        .IgnoreQueryFilters()
        .Where(w => w.Id == sayim.KapatanPersonelId)
        .Select(s => s.Ad + " " + s.Soyad)
        .FirstOrDefaultAsync();

    private static SayimRaporSatiriRes Satir(StokKalem kalem, SayimKalemiRes? sayilan, decimal beklenen)
    {
        // When the average cost is zero or negative, the last purchase price values the difference
        // instead.
        var birimMaliyet = kalem.OrtalamaMaliyet > 0 ? kalem.OrtalamaMaliyet : kalem.SonAlisFiyati;
        var fark = SayimFarkHesaplayici.Hesapla(beklenen, sayilan?.Sayilan, birimMaliyet);

        return new SayimRaporSatiriRes
        {
            StokKalemId = kalem.Id,
            Ad = kalem.Ad,
            Birim = kalem.Birim,
            Barkod = kalem.Barkod,
            Beklenen = beklenen,
            Sayilan = sayilan?.Sayilan,
            Fark = fark.Fark,
            BirimMaliyet = birimMaliyet,
            TutarEtkisi = fark.TutarEtkisi,
            Sayanlar = sayilan?.Sayanlar,
        };
    }

    /// <summary>
    /// Rows are ordered with counted rows first, then by largest absolute money impact, then by
    /// name. FarkliKalem ignores rows that were not counted and rows whose difference is exactly
    /// zero.
    /// </summary>
    private static SayimRaporuRes Rapor(StokSayimi sayim, SayimOturumuRes? oturum, List<SayimRaporSatiriRes> satirlar, string? kapatan) => new()
    {
        Id = sayim.Id,
        Durum = sayim.Durum,
        Ad = sayim.Ad,
        Aciklama = sayim.Aciklama,
        BaslatanAdi = oturum?.BaslatanAdi,
        KapatanAdi = kapatan,
        BaslangicTarihi = sayim.SayimTarihi,
        KapanisTarihi = sayim.KapanisTarihi,
        ToplamKalem = satirlar.Count,
        SayilanKalem = satirlar.Count(s => s.Sayilan != null),
        FarkliKalem = satirlar.Count(s => s.Fark is not null and not 0m),
        EksikTutar = satirlar.Where(s => s.TutarEtkisi < 0).Sum(s => s.TutarEtkisi),
        FazlaTutar = satirlar.Where(s => s.TutarEtkisi > 0).Sum(s => s.TutarEtkisi),
        NetTutarEtkisi = satirlar.Sum(s => s.TutarEtkisi),
        Satirlar = satirlar.OrderBy(o => o.Sayilan is null ? 1 : 0)
                           .ThenByDescending(o => Math.Abs(o.TutarEtkisi))
                           .ThenBy(o => o.Ad)
                           .ToList(),
    };
}
