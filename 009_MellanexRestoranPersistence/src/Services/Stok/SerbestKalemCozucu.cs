/*
 * Fills in the stock item id for purchase lines that arrived without one, writing the id back onto
 * each request line. A line is matched by trimmed, case-insensitive name within the order's depot,
 * first among tracked entities and then in the database. Only if both fail is a new item added.
 * New items are only added to the context, so the caller must save changes for them to persist.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services.Stok;

// Serbest metinle gelen kalemi aynı deponun kataloğundaki bir kaleme bağlar,
// bulamazsa yeni kalem açar. Önce bu istek içinde daha önce eklenmiş kalemi
// arar; yoksa aynı siparişte aynı isimli kalem iki kez eklenirdi.
public class SerbestKalemCozucu
{
    private readonly RestoranDbContext _context;

    public SerbestKalemCozucu(RestoranDbContext context)
    {
        _context = context;
    }

    public async Task CozAsync(SatinAlmaSiparisi siparis, IEnumerable<SatinAlmaSatiriReq> satirlar)
    {
        // A null id and an empty Guid are both treated as a free-text line.
        foreach (var satir in satirlar.Where(w => (w.StokKalemId ?? Guid.Empty) == Guid.Empty))
        {
            var kalem = await BulVeyaAcAsync(siparis, satir);
            satir.StokKalemId = kalem.Id;
        }
    }

    private async Task<StokKalem> BulVeyaAcAsync(SatinAlmaSiparisi siparis, SatinAlmaSatiriReq satir)
    {
        var ad = (satir.YeniKalemAdi ?? string.Empty).Trim();
        var aranan = ad.ToLower();

        // Local also sees items added earlier in this loop but not yet saved. Because of that, two
        // lines with the same name reuse one new item.
        var cache = _context.StokKalemleri.Local
            .FirstOrDefault(w => w.DepoId == siparis.DepoId && w.Ad.ToLower() == aranan);

        if (cache is not null)
        {
            return cache;
        }

        // Unlike the Local check, this lookup skips soft-deleted rows, so a deleted item with the
        // same name leads to a fresh one.
        var veritabani = await _context.StokKalemleri
            .FirstOrDefaultAsync(w => w.DepoId == siparis.DepoId && !w.RowIsDeleted && w.Ad.ToLower() == aranan);

        if (veritabani is not null)
        {
            return veritabani;
        }

        // A new item defaults to the Adet unit and a package size of 1, and takes its last
        // purchase price from the line's unit price.
        var yeni = new StokKalem
        {
            Id = Guid.NewGuid(),
            SubeId = siparis.SubeId,
            DepoId = siparis.DepoId,
            TedarikciId = siparis.TedarikciId,
            Ad = ad,
            Birim = satir.Birim ?? Domain.Enums.StokBirim.Adet,
            PaketIciAdet = 1,
            SonAlisFiyati = satir.BirimFiyat,
        };

        await _context.StokKalemleri.AddAsync(yeni);

        return yeni;
    }
}
