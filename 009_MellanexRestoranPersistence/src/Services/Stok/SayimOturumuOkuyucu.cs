/*
 * Builds a read-only summary of one stock count session. It loads the session header with the
 * starter's and finisher's names, then all of the session's non-deleted entries, then the items
 * the session expects. Entries are grouped per stock item into totals, and each expected item is
 * flagged by whether any entry exists for it. The entry query runs before the missing-item step
 * because its item ids decide those flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

public class SayimOturumuOkuyucu
{
    private readonly RestoranDbContext context;

    public SayimOturumuOkuyucu(RestoranDbContext context) => this.context = context;

    public async Task<SayimOturumuRes?> OkuAsync(Guid sayimId)
    {
        // IgnoreQueryFilters drops global filters, so deletion is checked explicitly here.
        // BitirenAdi comes out null when no personnel row matches BitirenPersonelId, for example
        // before the session is finished.
        var sayim = await context.StokSayimlari
            .AsNoTracking()
            .IgnoreQueryFilters()
            .Where(s => s.Id == sayimId && !s.RowIsDeleted)
            .Select(s => new
            {
                s.Id, s.Durum, s.Ad, s.Aciklama, s.BitisTarihi, s.SayimTarihi, s.KapanisTarihi,
                BaslatanAdi = s.Personel.Ad + " " + s.Personel.Soyad,
                BitirenAdi = context.Personeller.Where(p => p.Id == s.BitirenPersonelId).Select(p => p.Ad + " " + p.Soyad).FirstOrDefault()
            })
            .FirstOrDefaultAsync();
        // An unknown or soft-deleted session yields null instead of a partial result, and no entry
        // queries run.
        if (sayim == null) return null;

        var girisler = await GirisleriOkuAsync(sayimId);
        var eksikler = await EksikleriOkuAsync(sayimId, girisler.Select(g => g.StokKalemId).ToHashSet());
        // Sorted ascending by each item's latest entry time, so the item touched most recently
        // comes last.
        var kalemler = girisler.GroupBy(g => g.StokKalemId).Select(Kalem).OrderBy(o => o.SonGirisTarihi).ToList();
        return new SayimOturumuRes
        {
            Id = sayim.Id, Durum = sayim.Durum, Ad = sayim.Ad, Aciklama = sayim.Aciklama, BitirenAdi = sayim.BitirenAdi, BitisTarihi = sayim.BitisTarihi,
            BaslatanAdi = sayim.BaslatanAdi, BaslangicTarihi = sayim.SayimTarihi, KapanisTarihi = sayim.KapanisTarihi,
            SayilanKalem = kalemler.Count, GirisSayisi = girisler.Count,
            // Entries without a device count by the person who made them.
            CihazSayisi = girisler.Select(s => s.CihazId?.ToString() ?? s.Sayan).Distinct().Count(),
            EksikKalemler = eksikler, Kalemler = kalemler
        };
    }

    // Eksik kalemler: henüz sayılmayanlar listenin üstünde, sonra ada göre sıralanır.
    private async Task<List<SayimEksikKalemiRes>> EksikleriOkuAsync(Guid sayimId, HashSet<Guid> sayilanlar)
    {
        // Expected item ids are stored on the session row itself. A null list is treated like an
        // empty one and returns an empty result without querying items.
        List<Guid> idler = await context.StokSayimlari.Where(w => w.Id == sayimId)
            .Select(s => s.EksikKalemIdleri).FirstOrDefaultAsync() ?? new List<Guid>();
        if (idler.Count == 0) return new List<SayimEksikKalemiRes>();
        var eksikler = await context.StokKalemleri.IgnoreQueryFilters()
            .Where(w => idler.Contains(w.Id))
            .Select(s => new SayimEksikKalemiRes { StokKalemId = s.Id, Ad = s.Ad, Birim = s.Birim, Barkod = s.Barkod })
            .ToListAsync();
        // An item is marked counted when at least one entry exists for it, whatever the quantity.
        eksikler.ForEach(k => k.SayildiMi = sayilanlar.Contains(k.StokKalemId));
        return eksikler.OrderBy(o => o.SayildiMi).ThenBy(o => o.Ad).ToList();
    }

    /// <summary>
    /// Missing navigations fall back to an empty name, the Adet unit, a null barcode and an empty
    /// counter name, so no row is dropped.
    /// </summary>
    private Task<List<SayimGirisSatiri>> GirisleriOkuAsync(Guid sayimId) =>
        context.StokSayimGirisleri.Where(w => w.StokSayimiId == sayimId && !w.RowIsDeleted)
            .Select(s => new SayimGirisSatiri(s.StokKalemId, s.StokKalem == null ? string.Empty : s.StokKalem.Ad,
                s.StokKalem == null ? Domain.Enums.StokBirim.Adet : s.StokKalem.Birim,
                s.StokKalem == null ? null : s.StokKalem.Barkod, s.Miktar,
                s.Personel == null ? string.Empty : s.Personel.Ad + " " + s.Personel.Soyad,
                s.CihazId, s.RowCreatedDate))
            .ToListAsync();

    /// <summary>
    /// GroupBy never produces an empty group, so First always finds a row. Name, unit and barcode
    /// are read from that row. For example, entries of 3 and 4.5 by the same person give Sayilan
    /// 7.5, GirisSayisi 2 and a single name in Sayanlar.
    /// </summary>
    private static SayimKalemiRes Kalem(IGrouping<Guid, SayimGirisSatiri> grup)
    {
        SayimGirisSatiri ilk = grup.First();
        return new SayimKalemiRes
        {
            StokKalemId = grup.Key,
            Ad = ilk.Ad,
            Birim = ilk.Birim,
            Barkod = ilk.Barkod,
            Sayilan = grup.Sum(s => s.Miktar),
            GirisSayisi = grup.Count(),
            Sayanlar = string.Join(", ", grup.Select(s => s.Sayan).Distinct()),
            SonGirisTarihi = grup.Max(m => m.Tarih)
        };
    }
}
