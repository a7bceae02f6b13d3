using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

// Restoranın QR menü kampanya paketlerini üretir.
public class QrMenuKampanyaUreticisi
{
    private readonly RestoranDbContext _context;
    public QrMenuKampanyaUreticisi(RestoranDbContext context)
    {
        _context=context;
    }
    // Restoran-genel + şubeye özel, etkin, aktif modüle uyan, sıralı
    // kampanyalar; hangi ürünlere gittikleriyle. Hiçbir ürüne düşmeyen
    // (ve tüm ürünlere de uygulanmayan) paket listeye girmez.
    public async Task<List<QrMenuKampanyaPaketi>> UretAsync(Guid subeId,UrunModulu modul,IReadOnlyCollection<Urun> urunler,CancellationToken iptal)
    {
        List<Kampanya> aktifKampanyalar=await AdaylariGetirAsync(subeId,iptal);
        // A package with targets is kept only if at least one of the given products matches them.
        return aktifKampanyalar.Where(w=>ModuldeGecerliMi(w,modul)).Select(kampanya=>PaketeCevir(kampanya,urunler)).Where(w=>w.TumUrunlerMi || w.UrunIdleri.Count>0).ToList();
    }

    // Yalnız restoran-genel veya bu şubeye özel; pasif, süresi geçmiş ve
    // kupon kodlu kampanyalar elenir.
    private Task<List<Kampanya>> AdaylariGetirAsync(Guid subeId,CancellationToken iptal)
    {
        // Local time is stripped of its kind so it compares directly with the stored end dates. A
        // campaign ending exactly now still counts.
        DateTime simdi=DateTime.SpecifyKind(DateTime.Now,DateTimeKind.Unspecified);
        // The start date is not filtered here, so campaigns that have not started yet are included
        // and carry their start date in the package.
        return _context.Kampanyalar.IgnoreQueryFilters().Include(i=>i.Kosullar.Where(w=>!w.RowIsDeleted)).Include(i=>i.Hedefler.Where(w=>!w.RowIsDeleted)).Where(w=>w.RowIsActive && !w.RowIsDeleted).Where(w=>w.SubeId==null || w.SubeId==subeId).Where(w=>w.BitisTarihi==null || w.BitisTarihi>=simdi).Where(w=>w.KuponKodu==null || w.KuponKodu==string.Empty).OrderByDescending(o=>o.Oncelik).ThenBy(o=>o.Ad).ToListAsync(iptal);
    }

    // Gün sonu açık kalem kurtarma koşullu kampanyalar gösterilmez. Aktif modül
    // beklentisi yoksa kampanya her modülde geçerlidir; varsa Hızlı Satış
    // menüsünde "HizliSatis" beklentisi, diğer menülerde başka bir beklenti aranır.
    private static bool ModuldeGecerliMi(Kampanya kampanya,UrunModulu modul)
    {
        ICollection<KampanyaKosul> kosullar=kampanya.Kosullar ?? [];
        if(kosullar.Any(a=>a.Tip==KampanyaKosulTipi.GunSonuAcikKalemKurtarma))
        {
            return false;
        }
        List<string> modulBeklentileri=kosullar.Where(w=>w.Tip==KampanyaKosulTipi.SatisTipi).Select(s=>s.Deger.Trim()).ToList();
        if(modulBeklentileri.Count==0)
        {
            return true;
        }
        bool hizliMenudeCalisir=modulBeklentileri.Any(a=>a.Equals("HizliSatis",StringComparison.OrdinalIgnoreCase));
        // Any expectation other than "HizliSatis" enables the classic menus. A condition listing
        // both makes the campaign valid everywhere.
        bool klasikMenudeCalisir=modulBeklentileri.Any(a=>!a.Equals("HizliSatis",StringComparison.OrdinalIgnoreCase));
        if(modul==UrunModulu.HizliSatis)
        {
            return hizliMenudeCalisir;
        }
        return klasikMenudeCalisir;
    }

    // Ürün listesi: ürüne özel hedefler + kategorisi hedeflenen kategorilerden
    // birine düşen ürünler. Hedefsiz kampanya tüm ürünlere uygulanır.
    private static QrMenuKampanyaPaketi PaketeCevir(Kampanya kampanya,IReadOnlyCollection<Urun> urunler)
    {
        ICollection<KampanyaHedef> hedefler=kampanya.Hedefler ?? [];
        HashSet<Guid> urunIdleri=hedefler.Where(w=>w.UrunId.HasValue).Select(s=>s.UrunId!.Value).ToHashSet();
        HashSet<Guid> kategoriIdleri=hedefler.Where(w=>w.KategoriId.HasValue).Select(s=>s.KategoriId!.Value).ToHashSet();
        // A product is included once even if it matches both a product target and a category
        // target.
        List<Guid> etkilenenurunidleri=urunler.Where(w=>urunIdleri.Contains(w.Id) || kategoriIdleri.Contains(w.KategoriId)).Select(s=>s.Id).ToList();
        return new QrMenuKampanyaPaketi(
            kampanya.Id,kampanya.Ad,
            string.IsNullOrWhiteSpace(kampanya.Aciklama) ? null : kampanya.Aciklama.Trim(),
            kampanya.EtkiTipi.ToString(),kampanya.EtkiDegeri,kampanya.AlAdet,kampanya.OdeAdet,kampanya.BaslangicTarihi,kampanya.BitisTarihi,
            hedefler.Count==0,etkilenenurunidleri,
            GunleriCoz(KosulDegeri(kampanya,KampanyaKosulTipi.HaftaGunu)),
            KosulDegeri(kampanya,KampanyaKosulTipi.SaatAraligi),
            SayiCoz(KosulDegeri(kampanya,KampanyaKosulTipi.MinSepetTutari)),
            SayiCoz(KosulDegeri(kampanya,KampanyaKosulTipi.MinAdet)) is { } n ? (int?)n : null);
    }
    private static string? KosulDegeri(Kampanya kampanya,KampanyaKosulTipi tip)
    {
        string? deger=(kampanya.Kosullar ?? []).FirstOrDefault(w=>w.Tip==tip)?.Deger?.Trim();
        return string.IsNullOrEmpty(deger) ? null : deger;
    }
    // Gün kodları 1..7 arasıdır; geçersiz kodlar atlanır.
    private static List<int> GunleriCoz(string? deger)
    {
        // "7,2,x,2,9" yields [2,7]. Unreadable entries become 0 and are dropped along with values
        // out of range.
        return (deger ?? string.Empty).Split(',',StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(s=>int.TryParse(s,out int n) ? n : 0).Where(w=>w>=1 && w<=7).Distinct().Order().ToList();
    }
    // Koşul değerindeki pozitif sayı; okunamaz, sıfır ya da negatif değerse
    // kısıt yok sayılır.
    private static decimal? SayiCoz(string? deger)
    {
        // The invariant culture is used, so "150.50" parses as 150.5 and "150,50" is read with the
        // comma as a group separator.
        return decimal.TryParse(deger,System.Globalization.NumberStyles.Number,System.Globalization.CultureInfo.InvariantCulture,out decimal deger2) && deger2>0 ? deger2 : null;
    }
}
