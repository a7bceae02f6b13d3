/*
 * Builds a QR menu snapshot for one branch and returns null when nothing would be shown. The
 * branch's active QR selections decide which products appear, and only products of the configured
 * module are loaded. Those products are grouped into ordered categories. The logo, category and
 * product builders all write converted images into one hash-keyed byte dictionary, which is
 * returned beside the package. The quick-sale module adds barcodes and product codes and skips
 * tables; every other module loads tables and leaves the codes out.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class QrMenuPaketUreticisi
{
    private readonly RestoranDbContext _context;
    private readonly IQrGorselDonusturucu _gorselDonusturucu;
    private readonly QrMenuKampanyaUreticisi _kampanyaUreticisi;
    private readonly IGizlilikServisi _gizlilik;

    public QrMenuPaketUreticisi(RestoranDbContext context, IQrGorselDonusturucu gorselDonusturucu, QrMenuKampanyaUreticisi kampanyaUreticisi, IGizlilikServisi gizlilik)
    {
        _context = context;
        _gorselDonusturucu = gorselDonusturucu;
        _kampanyaUreticisi = kampanyaUreticisi;
        _gizlilik = gizlilik;
    }

    public async Task<QrMenuAnlikGorunumu?> UretAsync(QrMenuAyar ayar, CancellationToken iptal)
    {
        // Selections are keyed by product id, so their keys are the only product ids the next
        // query may return.
        var secimler = await SecimleriGetirAsync(ayar.SubeId, iptal);
        // With no active selection there is nothing to show, so no snapshot is produced.
        if (secimler.Count == 0)
        {
            return null;
        }

        // Products can still drop out here because of module mismatch, inactivity or deletion,
        // hence the second empty check.
        var urunler = await UrunleriGetirAsync([.. secimler.Keys], ayar.Modul, iptal);
        if (urunler.Count == 0)
        {
            return null;
        }

        // This single flag both includes the code fields in each product and skips the table
        // query.
        var barkodGonderilsin = ayar.Modul == UrunModulu.HizliSatis;
        // Image bytes are deduplicated by hash; an image shared by several entries is stored once,
        // the later write overwriting the earlier.
        var gorseller = new Dictionary<string, byte[]>(StringComparer.Ordinal);
        var kategoriler = KategorileriKur(urunler, secimler, gorseller, barkodGonderilsin);
        var masalar = barkodGonderilsin ? new List<QrMenuMasaPaketi>() : await MasalariGetirAsync(ayar.SubeId, iptal);
        var logoHash = LogoKur(ayar, gorseller);
        var kampanyalar = await _kampanyaUreticisi.UretAsync(ayar.SubeId, ayar.Modul, urunler, iptal);

        // Business and branch display names fall back to their slugs, and a missing accent colour
        // falls back to a fixed default.
        var paket = new QrMenuPaketi(
            ayar.IsletmeAdi ?? ayar.IsletmeSlug,
            ayar.SubeAdi ?? ayar.SubeSlug,
            ayar.FiyatlariGoster,
            "TRY",
            new QrMenuTemasi(ayar.VurguRengi ?? "#f97316", ayar.KoyuTema, ayar.LogoYaniMetni, ayar.SekmeBasligi, QrMenuSablonlari.Coz(ayar.Modul, ayar.VarsayilanSablon)),
            logoHash,
            ayar.CalismaSaatleri,
            AyarlariKur(ayar),
            masalar,
            kategoriler,
            kampanyalar,
            await _gizlilik.AnonimMiAsync());

        return new QrMenuAnlikGorunumu(paket, gorseller);
    }

    private static QrMenuAyarlariPaketi AyarlariKur(QrMenuAyar ayar)
    {
        // The network name and password are exposed only when sharing is enabled and a non-blank
        // name exists; otherwise both are sent as null.
        var wifiPaylasilsin = ayar.WifiPaylasilsin && !string.IsNullOrWhiteSpace(ayar.WifiAdi);
        // Ordering exists only in the restaurant module; any other module is forced to menu-only
        // with package orders off.
        var siparisAcik = ayar.Modul == UrunModulu.Restoran;

        return new QrMenuAyarlariPaketi(
            siparisAcik ? ayar.SiparisModu : QrSiparisModu.SadeceMenu,
            wifiPaylasilsin,
            wifiPaylasilsin ? ayar.WifiAdi : null,
            wifiPaylasilsin ? ayar.WifiSifresi : null,
            ayar.Enlem,
            ayar.Boylam,
            ayar.KonumToleransMetre,
            ayar.KonumDogrulukMetre,
            siparisAcik && ayar.PaketSiparisAcik,
            ayar.EnAzSepetTutari);
    }

    private async Task<List<QrMenuMasaPaketi>> MasalariGetirAsync(Guid subeId, CancellationToken iptal)
    {
        // Only active, undeleted tables are returned, ordered by Numara and then MasaNo; a table
        // without a salon gets a null salon name.
        var masalar = await _context.Masalar
            .Include(i => i.Salon)
            .Where(w => w.SubeId == subeId && w.RowIsActive && !w.RowIsDeleted)
            .OrderBy(o => o.Numara)
            .ThenBy(o => o.MasaNo)
            .Select(s => new QrMenuMasaPaketi(
                s.Id,
                s.MasaNo,
                s.Salon == null ? null : s.Salon.Ad,
                s.Numara))
            .ToListAsync(iptal);
        return masalar;
    }

    private async Task<Dictionary<Guid, QrMenuUrunu>> SecimleriGetirAsync(Guid subeId, CancellationToken iptal)
    {
        var secimler = await _context.QrMenuUrunleri
            .Where(w => w.SubeId == subeId && w.RowIsActive && !w.RowIsDeleted)
            .ToListAsync(iptal);

        // If a product has several selections, the first in each group is kept; the query sets no
        // order, so which one wins follows the database's row order.
        return secimler
            .GroupBy(g => g.UrunId)
            .ToDictionary(k => k.Key, v => v.First());
    }

    private async Task<List<Urun>> UrunleriGetirAsync(List<Guid> urunIdleri, UrunModulu modul, CancellationToken iptal)
    {
        // Options and option groups are loaded eagerly because the option builders read them after
        // the query finishes.
        var urunler = await _context.Urunler
            .Include(i => i.Kategori)
            .Include(i => i.SecenekGruplari!)
                .ThenInclude(t => t.Secenekler)
            .Where(w => urunIdleri.Contains(w.Id)
                && (int)w.Modul == (int)modul
                && w.RowIsActive
                && !w.RowIsDeleted)
            .ToListAsync(iptal);
        return urunler;
    }

    private List<QrMenuKategoriPaketi> KategorileriKur(List<Urun> urunler, Dictionary<Guid, QrMenuUrunu> secimler, Dictionary<string, byte[]> gorseller, bool kodlarGonderilsin)
    {
        var liste = new List<QrMenuKategoriPaketi>();
        // Products without a category are left out, and categories are ordered by Sira and then
        // name.
        var gruplar = urunler.Where(w => w.Kategori != null).GroupBy(g => g.Kategori!).OrderBy(o => o.Key.Sira).ThenBy(o => o.Key.Ad);

        foreach (var grup in gruplar)
        {
            liste.Add(new QrMenuKategoriPaketi(
                grup.Key.Id,
                grup.Key.Ad,
                grup.Key.Sira,
                KategoriGorseli(grup.Key, gorseller),
                UrunleriKur(grup, secimler, gorseller, kodlarGonderilsin)));
        }

        return liste;
    }

    private string? LogoKur(QrMenuAyar ayar, Dictionary<string, byte[]> gorseller)
    {
        var cift = _gorselDonusturucu.Donustur(ayar.Logo);
        if (cift == null)
        {
            return null;
        }

        // The logo stores only its card-sized variant.
        gorseller[cift.Kart.Hash] = cift.Kart.Icerik;
        return cift.Kart.Hash;
    }

    private string? KategoriGorseli(UrunKategori kategori, Dictionary<string, byte[]> gorseller)
    {
        var cift = _gorselDonusturucu.Donustur(kategori.Foto);
        if (cift == null)
        {
            return null;
        }

        gorseller[cift.Kart.Hash] = cift.Kart.Icerik;
        return cift.Kart.Hash;
    }

    private List<QrMenuUrunPaketi> UrunleriKur(IEnumerable<Urun> urunler, Dictionary<Guid, QrMenuUrunu> secimler, Dictionary<string, byte[]> gorseller, bool kodlarGonderilsin)
    {
        // The dictionary lookup cannot miss, because every product was loaded from the selection
        // keys. Products are sorted by their effective order and then name.
        return urunler.Select(urun => UrunuKur(urun, secimler[urun.Id], gorseller, kodlarGonderilsin)).OrderBy(o => o.Sira).ThenBy(o => o.Ad).ToList();
    }

    private QrMenuUrunPaketi UrunuKur(Urun urun, QrMenuUrunu secim, Dictionary<string, byte[]> gorseller, bool kodlarGonderilsin)
    {
        // Product photos store both card and large variants, and both hashes go into the product
        // entry.
        var cift = _gorselDonusturucu.Donustur(urun.Foto);
        if (cift != null)
        {
            gorseller[cift.Kart.Hash] = cift.Kart.Icerik;
            gorseller[cift.Buyuk.Hash] = cift.Buyuk.Icerik;
        }

        // A selection order of zero means the product's own order is used: selection 0 and product
        // 5 give 5, while selection 3 gives 3.
        return new QrMenuUrunPaketi(
            urun.Id,
            urun.Ad,
            urun.Aciklama,
            urun.Fiyat,
            secim.FiyatGizli,
            secim.Sira == 0 ? urun.Sira : secim.Sira,
            cift?.Kart.Hash,
            cift?.Buyuk.Hash,
            urun.HazirlikSuresiDk,
            urun.Kalori,
            [.. urun.Alerjenler.Select(alerjen => alerjen.ToString())],
            SecenekGruplariniKur(urun),
            kodlarGonderilsin ? Kirp(urun.Barkod) : null,
            kodlarGonderilsin ? Kirp(urun.UrunKodu) : null,
            kodlarGonderilsin ? urun.SatisBirimi.ToString() : null);
    }

    private static string? Kirp(string? deger)
    {
        // Blank or whitespace values become null; other values are trimmed.
        return string.IsNullOrWhiteSpace(deger) ? null : deger.Trim();
    }

    private static List<QrMenuSecenekGrubu> SecenekGruplariniKur(Urun urun)
    {
        if (urun.SecenekGruplari == null)
        {
            return [];
        }

        // Limits come from explicit values when they are positive, otherwise from the flags. For
        // example, EnAzSecim 0 with Zorunlu true gives a minimum of 1, and EnCokSecim 0 with
        // CokluSecim false gives a maximum of 1. With CokluSecim true the maximum is 0.
        return urun.SecenekGruplari.Where(w => w.RowIsActive && !w.RowIsDeleted).OrderBy(o => o.Sira).Select(grup => new QrMenuSecenekGrubu(
            grup.Id,
            grup.Ad,
            grup.EnAzSecim > 0 ? grup.EnAzSecim : grup.Zorunlu ? (short)1 : (short)0,
            grup.EnCokSecim > 0 ? grup.EnCokSecim : grup.CokluSecim ? (short)0 : (short)1,
            grup.Sira,
            SecenekleriKur(grup))).ToList();
    }

    private static List<QrMenuSecenegi> SecenekleriKur(UrunSecenekGrubu grup)
    {
        if (grup.Secenekler == null)
        {
            return [];
        }

        // Inactive or deleted options are dropped, and the remaining ones are ordered by Sira.
        return grup.Secenekler.Where(w => w.RowIsActive && !w.RowIsDeleted).OrderBy(o => o.Sira).Select(secenek => new QrMenuSecenegi(secenek.Id, secenek.Ad, secenek.EkFiyat, secenek.Sira)).ToList();
    }
}
