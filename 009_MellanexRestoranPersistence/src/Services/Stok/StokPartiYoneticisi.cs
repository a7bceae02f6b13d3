/*
 * Keeps per-lot stock records of lot-tracked items in line with the item. Incoming quantities are
 * added to a named warehouse lot. Lot balances above the item's current quantity are trimmed in
 * expiry order. Every method here only changes entities tracked by the shared context and none of
 * them saves, so the caller must save afterwards.
 */
using Microsoft.EntityFrameworkCore;

using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

public class StokPartiYoneticisi
{
    private readonly RestoranDbContext _context;

    public StokPartiYoneticisi(RestoranDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns null and changes nothing when the item is not lot-tracked or the lot number is
    /// blank. The cost is written only when a new lot is created.
    /// </summary>
    public async Task<Guid?> GirisAsync(StokKalem kalem, decimal miktar,
        decimal maliyet, string partiNo, DateTime? skt)
    {
        if (!kalem.PartiTakipli || string.IsNullOrWhiteSpace(partiNo))
            return null;
        string no = partiNo.Trim();

        // Aynı parti numarasıyla bir parti varsa (veritabanında ya da
        // henüz kaydedilmemiş olarak), AYNI parti arttırılır: miktar
        // üzerine eklenir.
        StokParti? parti = await Partiler(kalem.Id)
            .FirstOrDefaultAsync(w => w.PartiNo == no
                && w.Konum == StokKonumu.Depo)
            ?? _context.StokPartileri.Local.FirstOrDefault(w =>
                w.StokKalemId == kalem.Id && w.PartiNo == no
                && w.Konum == StokKonumu.Depo);

        if (parti == null)
        {
            parti = new StokParti
            {
                StokKalemId = kalem.Id,
                SubeId = kalem.SubeId,
                PartiNo = no,
                SonKullanmaTarihi = skt,
                BirimMaliyet = maliyet
            };
            await _context.StokPartileri.AddAsync(parti);
        }

        parti.GirisMiktari += miktar;
        parti.KalanMiktar += miktar;
        // An existing expiry date is kept, and the given one only fills an empty field.
        parti.SonKullanmaTarihi ??= skt;

        return parti.Id;
    }

    public async Task SayimFazlasiAsync(StokKalem kalem, decimal fark)
    {
        // A zero or negative difference adds nothing and only trims lots. A positive one enters
        // the surplus as a "SAYIM" lot at the item's average cost, with no expiry.
        if (fark <= 0) await EsitleAsync(kalem);
        else await GirisAsync(kalem, fark, kalem.OrtalamaMaliyet,
            "SAYIM", null);
    }

    public async Task EsitleAsync(StokKalem kalem)
    {
        if (!kalem.PartiTakipli) return;
        List<StokParti> partiler = await Partiler(kalem.Id)
            .Where(w => w.KalanMiktar > 0)
            .ToListAsync();

        // A negative item quantity counts as zero. For example, lots holding 5 and 3 with
        // MevcutMiktar 6 give fazla = 8 - 6 = 2.
        decimal fazla = partiler.Sum(s => s.KalanMiktar)
            - Math.Max(0, kalem.MevcutMiktar);
        if (fazla <= 0) return;

        // Parti toplamindaki fazla FEFO kuralıyla partilerden duser.
        // Sonuc parti kayitlarına islenir; kalem toplamı korunur.
        (IReadOnlyList<PartiDusumu> dusumler, _) = FefoDagitici.Dagit(
            partiler.Select(s => new PartiBakiyesi(s.Id,
                s.SonKullanmaTarihi, s.RowCreatedDate, s.KalanMiktar)),
            fazla);

        foreach (PartiDusumu dusum in dusumler)
            partiler.First(w => w.Id == dusum.PartiId).KalanMiktar
                -= dusum.Miktar;
    }

    /// <summary>
    /// Soft-deleted lots are left out. The query reaches only saved rows, which is why GirisAsync
    /// also searches the Local cache.
    /// </summary>
    private IQueryable<StokParti> Partiler(Guid kalemId)
        => _context.StokPartileri.Where(w =>
            w.StokKalemId == kalemId && !w.RowIsDeleted);
}
