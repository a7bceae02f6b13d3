using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
///     Dukkan modulleri kurulum adimlari (bkz. <see cref="IKurulumModulAdimlari" />). Stok adimi subenin merkez deposunu
///     garantiler (gerekirse kullanicinin verdigi adla yeniden adlandirir) ve yalnizca henuz olmayan stok kalemlerini ekler;
///     miktar/hareket olusturmaz. Muhasebe adimi, yoksa kasayi ve ayni adli hesap plani kaydini ekler.
/// </summary>
public class KurulumModulAdimlari : IKurulumModulAdimlari
{
    private readonly RestoranDbContext _context;
    private readonly IAktifSubeSaglayici _aktifSube;
    private readonly IKurulumDurumServisi _durumServisi;

    public KurulumModulAdimlari(RestoranDbContext context, IAktifSubeSaglayici aktifSubeSaglayici,
        IKurulumDurumServisi durumServisi)
    {
        _context = context;
        _aktifSube = aktifSubeSaglayici;
        _durumServisi = durumServisi;
    }

    public async Task<KurulumDurumRes> StokKurAsync(KurulumStokReq req)
    {
        var subeId = await _aktifSube.VarsayilanSubeIdGetirAsync();

        await using var transaction = await _context.Database.BeginTransactionAsync();

        // Zaten varsa yaratilmaz, olani kullanilir.
        var depo = await MerkezDepoyuGarantileAsync(subeId, req.DepoAdi);
        // Saved before the item query so that a newly created depot has its Id assigned; a
        // rollback still discards it if a later step fails.
        await _context.SaveChangesAsync();

        // Soft-deleted items are excluded, so an item whose only match is deleted is added again
        // as new.
        var mevcutAdlar = await _context.StokKalemleri.IgnoreQueryFilters()
            .Where(w => w.SubeId == subeId && w.DepoId == depo.Id && !w.RowIsDeleted)
            .Select(w => w.Ad).ToListAsync();

        // Names already stored and names repeated earlier in the request are skipped; the first
        // occurrence in the request wins.
        foreach (var kalemReq in YeniKalemler(req.Kalemler, mevcutAdlar))
        {
            _context.StokKalemleri.Add(new StokKalem
            {
                SubeId = subeId,
                DepoId = depo.Id,
                Ad = kalemReq.Ad.Trim(),
                Birim = kalemReq.Birim,
                KritikSeviye = kalemReq.KritikSeviye,
                RowIsActive = true
            });
        }

        await _context.SaveChangesAsync();
        await transaction.CommitAsync();
        return await _durumServisi.DurumGetirAsync();
    }

    public async Task<KurulumDurumRes> MuhasebeKurAsync(KurulumMuhasebeReq req)
    {
        var subeId = await _aktifSube.VarsayilanSubeIdGetirAsync();

        var kasaAdi = req.KasaAdi.Trim();
        var hesapKodu = req.HesapKodu.Trim();

        await using var transaction = await _context.Database.BeginTransactionAsync();

        // The register name is matched case-insensitively within the branch, so re-running setup
        // with "kasa" after "Kasa" adds nothing.
        if (!await _context.Kasalar.IgnoreQueryFilters()
                .AnyAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.Ad.ToLower() == kasaAdi.ToLower()))
            _context.Kasalar.Add(new Kasa
            {
                SubeId = subeId,
                Ad = kasaAdi,
                AcilisBakiyesi = req.AcilisBakiyesi,
                RowIsActive = true
            });

        // The account code is checked across all branches with an exact match, so a second branch
        // reusing the same code gets no new account record.
        if (!await _context.HesapPlanlari.IgnoreQueryFilters()
                .AnyAsync(w => !w.RowIsDeleted && w.Kod == hesapKodu))
            _context.HesapPlanlari.Add(new HesapPlani
            {
                Kod = hesapKodu,
                Ad = kasaAdi,
                Tur = Domain.Enums.HesapTuru.Kasa,
                RowIsActive = true
            });

        // Both inserts are saved in one call, so either both records are added or neither is.
        await _context.SaveChangesAsync();
        await transaction.CommitAsync();
        return await _durumServisi.DurumGetirAsync();
    }

    /// <summary>
    ///     Verilen listeden YALNIZCA YENI eklenecek kalemleri dondurur: adi mevcut kayitlarda ya da listenin kendi
    ///     icinde daha once geciyorsa (buyuk/kucuk harf farki gozetilmeden) atlanir.
    /// </summary>
    public static IEnumerable<KurulumStokKalemReq> YeniKalemler(IEnumerable<KurulumStokKalemReq> kalemler,
        IEnumerable<string> mevcutAdlar)
    {
        // The comparer takes the culture from FisKulturu and ignores case. Stored names are
        // trimmed, so " Un" and "un" count as the same name.
        var gorulen = new HashSet<string>(mevcutAdlar.Select(s => s.Trim()),
            StringComparer.Create(Domain.Fisler.FisKulturu.Kultur, true));
        // HashSet.Add returns false for a name already present, so it both filters and records
        // each name. ToList makes this run once, here, rather than again on each enumeration.
        return kalemler.Where(w => gorulen.Add(w.Ad.Trim())).ToList();
    }

    /// <summary>
    ///     Subenin <see cref="Domain.Entities.Depo.MerkezMi" /> deposunu getirir; yoksa "Merkez Depo" adiyla olusturur.
    ///     <paramref name="depoAdi" /> doluysa depo bu adla yeniden adlandirilir, bos birakildiginda ada dokunulmaz.
    /// </summary>
    private async Task<Depo> MerkezDepoyuGarantileAsync(Guid subeId, string depoAdi)
    {
        var depo = await _context.Depolar.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.SubeId == subeId && w.MerkezMi && !w.RowIsDeleted);
        if (depo == null)
        {
            // A default name is given only when creating; the user's name, if given, overrides it
            // right after.
            depo = new Depo { SubeId = subeId, MerkezMi = true, Ad = "Merkez Depo", RowIsActive = true };
            _context.Depolar.Add(depo);
        }

        // This also renames an existing central depot, so re-running setup with a different name
        // changes it.
        if (!string.IsNullOrWhiteSpace(depoAdi)) depo.Ad = depoAdi.Trim();

        return depo;
    }
}
