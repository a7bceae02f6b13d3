/*
 * Reads and saves interface preferences and personal product categories for the currently active
 * staff member, kept separately for each device application. Every public method first resolves
 * the staff id through the active-staff service and answers NotFound when it gets none. Changes go
 * through the shared DbContext and are committed with one SaveChangesAsync per call. The response
 * is then rebuilt from the database. Deletes are soft: rows are flagged deleted and inactive, and
 * every read here skips deleted rows.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class ArayuzTercihiServisi : IArayuzTercihiServisi
{
    RestoranDbContext _context;
    IAktifPersonelServisi _aktifPersonelServisi;

    public ArayuzTercihiServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi)
    {
        _context = context;
        _aktifPersonelServisi = aktifPersonelServisi;
    }

    public async Task<MellanexResultDto<ArayuzTercihiRes>> GetirAsync(CihazUygulamasi uygulama)
    {
        MellanexResultDto<ArayuzTercihiRes> status = new();

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId == null) return status.Set(System.Net.HttpStatusCode.NotFound, "Personel bulunamadı.");

        var tercih = await TercihBulAsync(personelId.Value, uygulama);
        status.Result = await YanitKurAsync(personelId.Value, uygulama, tercih);

        return status;
    }

    public async Task<MellanexResultDto<ArayuzTercihiRes>> KaydetAsync(ArayuzTercihiReq istek)
    {
        MellanexResultDto<ArayuzTercihiRes> status = new();

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId == null) return status.Set(System.Net.HttpStatusCode.NotFound, "Personel bulunamadı.");

        // Upsert: the first save for a staff and application creates the row. Adding it to the
        // context lets the assignments below apply to new and existing rows alike.
        var tercih = await TercihBulAsync(personelId.Value, istek.Uygulama);
        if (tercih == null)
        {
            tercih = new PersonelArayuzTercihi
            {
                PersonelId = personelId.Value,
                Uygulama = istek.Uygulama
            };
            await _context.PersonelArayuzTercihleri.AddAsync(tercih);
        }

        tercih.AdisyonKonumu = istek.AdisyonKonumu;
        tercih.KategoriKonumu = istek.KategoriKonumu;
        tercih.UrunFotograflari = istek.UrunFotograflari;
        // Zero means unset and becomes 4. Other values are clamped, so 1 becomes 2 and 10 becomes
        // 8.
        tercih.UrunSutunSayisi = Sinirla(istek.UrunSutunSayisi, 2, 8, 4);
        // Same clamping for the numpad scale: 0 becomes 100, 50 becomes 80 and 200 becomes 160.
        tercih.NumpadOlcegi = Sinirla(istek.NumpadOlcegi, 80, 160, 100);

        await _context.SaveChangesAsync();

        // Built after saving, so the reply shows the stored values together with the current
        // category list.
        status.Result = await YanitKurAsync(personelId.Value, istek.Uygulama, tercih);
        return status;
    }

    public async Task<MellanexResultDto<KisiselKategoriRes>> KategoriEkleAsync(KisiselKategoriReq istek)
    {
        MellanexResultDto<KisiselKategoriRes> status = new();

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId == null) return status.Set(System.Net.HttpStatusCode.NotFound, "Personel bulunamadı.");

        if (string.IsNullOrWhiteSpace(istek.Ad))
            return status.Set(System.Net.HttpStatusCode.BadRequest, "Kişisel kategori adı zorunludur.");

        // One load feeds both the 12-category limit and the duplicate-name check. With 12
        // categories already present, a 13th is refused.
        var kategoriler = await KategoriSorgusu(personelId.Value, istek.Uygulama).ToListAsync();
        if (kategoriler.Count >= 12)
            return status.Set(System.Net.HttpStatusCode.BadRequest, "En fazla 12 kişisel kategori oluşturabilirsiniz.");

        var ad = istek.Ad.Trim();
        // Compared in memory against the trimmed name, ignoring case, so " Drinks " clashes with
        // an existing "drinks".
        if (kategoriler.Any(w => string.Equals(w.Ad, ad, StringComparison.OrdinalIgnoreCase)))
            return status.Set(System.Net.HttpStatusCode.Conflict, "Bu adla bir kişisel kategoriniz zaten var.");

        var kategori = new KisiselKategori
        {
            PersonelId = personelId.Value,
            Uygulama = istek.Uygulama,
            Ad = ad,
            RenkKodu = RengiCoz(istek.RenkKodu),
            Sira = istek.Sira > 0 ? istek.Sira : (short)(kategoriler.Count + 1)
        };

        await _context.KisiselKategoriler.AddAsync(kategori);
        await _context.SaveChangesAsync();

        // Reads the new row back from the database using the id it carries after saving.
        status.Result = await KategoriYanitiAsync(kategori.Id);
        return status;
    }

    public async Task<MellanexResultDto<KisiselKategoriRes>> KategoriGuncelleAsync(Guid id, KisiselKategoriReq istek)
    {
        MellanexResultDto<KisiselKategoriRes> status = new();

        var kategori = await KendiKategorimiBulAsync(id);
        if (kategori == null) return status.Set(System.Net.HttpStatusCode.NotFound, "Kişisel kategori bulunamadı.");

        if (string.IsNullOrWhiteSpace(istek.Ad))
            return status.Set(System.Net.HttpStatusCode.BadRequest, "Kişisel kategori adı zorunludur.");

        // Unlike adding, no limit or duplicate-name check runs here, and the order is taken as
        // given.
        kategori.Ad = istek.Ad.Trim();
        kategori.RenkKodu = RengiCoz(istek.RenkKodu);
        kategori.Sira = istek.Sira;

        await _context.SaveChangesAsync();

        status.Result = await KategoriYanitiAsync(kategori.Id);
        return status;
    }

    public async Task<MellanexResultDto> KategoriSilAsync(Guid id)
    {
        MellanexResultDto status = new();

        var kategori = await KendiKategorimiBulAsync(id);
        if (kategori == null) return status.Set(System.Net.HttpStatusCode.NotFound, "Kişisel kategori bulunamadı.");

        // Only the category row is flagged; its product links stay as they are.
        // KategoriYanitiAsync no longer finds it.
        kategori.RowIsDeleted = true;
        kategori.RowIsActive = false;

        await _context.SaveChangesAsync();
        return status;
    }

    public async Task<MellanexResultDto<KisiselKategoriRes>> KategoriUrunleriniAyarlaAsync(Guid id, KisiselKategoriUrunListesiReq istek)
    {
        MellanexResultDto<KisiselKategoriRes> status = new();

        var kategori = await KendiKategorimiBulAsync(id);
        if (kategori == null) return status.Set(System.Net.HttpStatusCode.NotFound, "Kişisel kategori bulunamadı.");

        // A null list counts as empty, which removes every link. Repeated product ids keep their
        // first entry. The limit of 60 applies after this step and before unknown products are
        // dropped.
        var istenenler = (istek.Urunler ?? new List<KisiselKategoriUrunReq>()).GroupBy(g => g.UrunId).Select(s => s.First()).ToList();
        if (istenenler.Count > 60)
            return status.Set(System.Net.HttpStatusCode.BadRequest, "Bir kişisel kategoriye en fazla 60 ürün eklenebilir.");

        var istenenIdler = istenenler.Select(s => s.UrunId).ToList();
        // Ids of missing or deleted products are dropped without an error.
        var gecerliIdler = await _context.Urunler.Where(w => istenenIdler.Contains(w.Id) && !w.RowIsDeleted).Select(s => s.Id).ToListAsync();

        // Query filters are bypassed so earlier soft-deleted links load too. Those links are
        // revived instead of being inserted a second time.
        var mevcutlar = await _context.KisiselKategoriUrunleri.IgnoreQueryFilters().Where(w => w.KisiselKategoriId == id).ToListAsync();

        // Sorted by the requested order, then renumbered from 0 with no gaps. Requested orders 5,
        // 2, 9 are stored as 1, 0, 2.
        var hedefler = istenenler.Where(w => gecerliIdler.Contains(w.UrunId)).OrderBy(o => o.Sira).ToList();

        short sira = 0;
        foreach (var satir in hedefler)
        {
            var mevcut = mevcutlar.FirstOrDefault(w => w.UrunId == satir.UrunId);
            if (mevcut == null)
            {
                await _context.KisiselKategoriUrunleri.AddAsync(new KisiselKategoriUrun
                {
                    KisiselKategoriId = id,
                    UrunId = satir.UrunId,
                    Sira = sira++
                });
            }
            else
            {
                // An existing link, even a soft-deleted one, is reused with its new position and
                // made active again.
                mevcut.Sira = sira++;
                mevcut.RowIsDeleted = false;
                mevcut.RowIsActive = true;
            }
        }

        var hedefIdler = hedefler.Select(s => s.UrunId).ToHashSet();
        // Links left out of the request are soft-deleted. Rows already deleted are skipped so they
        // are not changed again.
        foreach (var fazla in mevcutlar.Where(w => !hedefIdler.Contains(w.UrunId) && !w.RowIsDeleted))
        {
            fazla.RowIsDeleted = true;
            fazla.RowIsActive = false;
        }

        // Inserts, revivals and removals are committed together in this single save.
        await _context.SaveChangesAsync();

        status.Result = await KategoriYanitiAsync(id);
        return status;
    }

    private async Task<KisiselKategori?> KendiKategorimiBulAsync(Guid id)
    {
        // Returns null when there is no active staff, when the category belongs to another staff
        // member, and when it is deleted. Callers report all three as NotFound.
        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId == null) return null;

        return await _context.KisiselKategoriler.FirstOrDefaultAsync(w => w.Id == id && w.PersonelId == personelId.Value && !w.RowIsDeleted);
    }

    private Task<PersonelArayuzTercihi?> TercihBulAsync(Guid personelId, CihazUygulamasi uygulama)
    {
        // Soft-deleted preference rows are ignored, so a new row is created on the next save.
        return _context.PersonelArayuzTercihleri.FirstOrDefaultAsync(w => w.PersonelId == personelId && w.Uygulama == uygulama && !w.RowIsDeleted);
    }

    private IQueryable<KisiselKategori> KategoriSorgusu(Guid personelId, CihazUygulamasi uygulama)
    {
        // Ordered by position, then by name for equal positions. The same query supplies both the
        // list in responses and the count used when adding.
        return _context.KisiselKategoriler.Where(w => w.PersonelId == personelId && w.Uygulama == uygulama && !w.RowIsDeleted).OrderBy(o => o.Sira).ThenBy(o => o.Ad);
    }

    private async Task<ArayuzTercihiRes> YanitKurAsync(Guid personelId, CihazUygulamasi uygulama, PersonelArayuzTercihi? tercih)
    {
        // Missing preferences fall back to the same defaults that Sinirla uses: 4 columns and a
        // scale of 100.
        var res = new ArayuzTercihiRes
        {
            Uygulama = uygulama,
            AdisyonKonumu = tercih?.AdisyonKonumu ?? PanelKonumu.Sag,
            KategoriKonumu = tercih?.KategoriKonumu ?? KategoriKonumu.Alt,
            UrunFotograflari = tercih?.UrunFotograflari ?? false,
            UrunSutunSayisi = tercih?.UrunSutunSayisi ?? 4,
            NumpadOlcegi = tercih?.NumpadOlcegi ?? 100
        };

        // Fetches ids first, then builds each category with its own queries. Rows deleted in
        // between come back null and are skipped.
        var kategoriIdleri = await KategoriSorgusu(personelId, uygulama).Select(s => s.Id).ToListAsync();
        foreach (var kategoriId in kategoriIdleri)
        {
            var kategori = await KategoriYanitiAsync(kategoriId);
            if (kategori != null) res.KisiselKategoriler.Add(kategori);
        }

        return res;
    }

    private async Task<KisiselKategoriRes?> KategoriYanitiAsync(Guid id)
    {
        var res = await _context.KisiselKategoriler.Where(w => w.Id == id && !w.RowIsDeleted).Select(s => new KisiselKategoriRes
        {
            Id = s.Id,
            Uygulama = s.Uygulama,
            Ad = s.Ad,
            RenkKodu = s.RenkKodu,
            Sira = s.Sira
        }).FirstOrDefaultAsync();

        if (res == null) return null;

        // Fields fall back to null or 0 when the linked product cannot be loaded. FotoVarMi only
        // reports whether a photo is present.
        res.Urunler = await _context.KisiselKategoriUrunleri.Where(w => w.KisiselKategoriId == id && !w.RowIsDeleted).OrderBy(o => o.Sira).Select(s => new KisiselKategoriUrunRes
        {
            UrunId = s.UrunId,
            UrunAdi = s.Urun == null ? null : s.Urun.Ad,
            UrunKodu = s.Urun == null ? null : s.Urun.UrunKodu,
            Fiyat = s.Urun == null ? 0 : s.Urun.Fiyat,
            RenkKodu = s.Urun == null ? null : s.Urun.RenkKodu,
            FotoVarMi = s.Urun != null && s.Urun.Foto != null,
            Sira = s.Sira
        }).ToListAsync();

        return res;
    }

    private static string RengiCoz(string? renkKodu)
    {
        // A blank code falls back to the fixed default colour. Any other value is trimmed and
        // stored without checking its format.
        return !string.IsNullOrWhiteSpace(renkKodu) ? renkKodu.Trim() : "#607D8B";
    }

    private static short Sinirla(short deger, short enAz, short enCok, short varsayilan)
    {
        // Zero is tested first, so it returns the default even though it lies below the lower
        // bound.
        if (deger == 0) return varsayilan;
        if (deger < enAz) return enAz;
        if (deger > enCok) return enCok;
        return deger;
    }
}
