/*
 * Creates, validates, copies and deletes menu products, with their option groups and recipe lines,
 * through the restaurant DbContext, by filling in the hooks of a generic CRUD base class. On add,
 * AddValidAsync can generate a missing product code into the request and checks code and barcode
 * uniqueness. ToEntityAsync then copies the request onto the entity and ends by building its child
 * rows in NesneAgaciniKurAsync. That child-building step only stages removals and additions in the
 * shared context; it never saves them itself. KomboOnerileriGetirAsync, FotoGetirAsync and
 * KopyalaAsync are separate operations that query or write the context directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Binds the CRUD base to Urun entities, taking UrunReq as input and returning UrunRes as output.
/// </summary>
public class UrunService : RestoranCrudServisi<Urun, UrunReq, UrunRes>, IUrunService
{
    /// <summary>
    /// The base receives the context, localizer and event publisher; the code generator is kept
    /// here only for AddValidAsync.
    /// </summary>
    public UrunService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi, IKodUretimServisi kodUretimServisi) : base(context, localizer, olayYayinServisi) { _kodUretimServisi = kodUretimServisi; }
    private IKodUretimServisi _kodUretimServisi;
    /// <summary>
    /// Base operations run against this set, so its global query filters apply unless a query calls
    /// IgnoreQueryFilters, as the deleted-row and code-existence checks here do.
    /// </summary>
    protected override DbSet<Urun> Table => _context.Urunler;

    /// <summary>Aynı ürün kodu/barkod silinmiş satırda duruyorsa geri kazanılacak kaydı getirir.</summary>
    protected override Task<Urun?> SilinmisKaydiBulAsync(UrunReq dto)
        => Table.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.RowIsDeleted && (w.UrunKodu == dto.UrunKodu || (dto.Barkod != null && w.Barkod == dto.Barkod)));

    /// <summary>
    /// Reports failures through status instead of throwing. It may overwrite dto.UrunKodu, and
    /// ToEntityAsync later copies that field, so a generated code is what gets stored.
    /// </summary>
    protected override async Task AddValidAsync(MellanexResultDto<UrunRes> status, UrunReq dto)
    {
        // Kod girilmemişse, kategorinin kod şablonundan üret (ör. BRG-0001)
        if (string.IsNullOrWhiteSpace(dto.UrunKodu))
        {
            // The callback treats a candidate as taken only if a non-deleted row already holds it,
            // so codes on soft-deleted rows count as free. A null result becomes an empty string,
            // which the next check rejects.
            dto.UrunKodu = (await _kodUretimServisi.SonrakiKoduUretAsync(KodluVarlik.Urun, dto.KategoriId,
                aday => Table.IgnoreQueryFilters().AnyAsync(w => w.UrunKodu == aday && !w.RowIsDeleted))) ?? string.Empty;
            if (string.IsNullOrWhiteSpace(dto.UrunKodu))
            {
                // Returning here skips both uniqueness checks, since there is no code to test.
                status.Set(HttpStatusCode.BadRequest, "Ürün kodu girilmedi ve kategorinin kod şablonu tanımlı değil.");
                return;
            }
        }

        // A blank barcode is not checked, because ToEntityAsync stores blank barcodes as null.
        await BenzersizDegilseHataVerAsync(status, w => w.UrunKodu == dto.UrunKodu, "Bu ürün kodu zaten kullanılıyor.");
        if (!string.IsNullOrWhiteSpace(dto.Barkod))
            await BenzersizDegilseHataVerAsync(status, w => w.Barkod == dto.Barkod, "Bu barkod zaten kullanılıyor.");
    }
    /// <summary>
    /// Returns an empty list rather than an error when the component product is missing, deleted or
    /// not marked for menu suggestions. The query keeps only active, non-deleted combo rows that
    /// point to an active, non-deleted product flagged as a combo. Distinct runs on the projected
    /// id, name and price, so a combo that lists the same component twice appears once.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<KomboOneriRes>>> KomboOnerileriGetirAsync(Guid bilesenUrunId)
    {
        // Result starts as an empty array so that the early return yields an empty list instead of
        // null.
        MellanexResultDto<IEnumerable<KomboOneriRes>> status = new() { Result = Array.Empty<KomboOneriRes>() };

        // Bileşen ürün silinmemiş ve menü önerisinde gösterilmek istiyorsa...
        if (!await _context.Urunler.AnyAsync(w => w.Id == bilesenUrunId && w.MenuOnerisiGoster && !w.RowIsDeleted))
            return status;

        // ...bu ürünün bileşen olarak eklendiği aktif combolar (örn. "Sucuklu Kavurma Menü" → "Kavurma" içeriyorsa "Kola")
        status.Result = await _context.KomboBilesenleri
            .Where(w => w.BilesenUrunId == bilesenUrunId && !w.RowIsDeleted && w.RowIsActive
                && w.KomboUrun.KomboMu && w.KomboUrun.RowIsActive && !w.KomboUrun.RowIsDeleted)
            .Select(w => new KomboOneriRes
            {
                KomboUrunId = w.KomboUrunId,
                Ad = w.KomboUrun.Ad,
                Fiyat = w.KomboUrun.Fiyat
            })
            .Distinct()
            .ToListAsync();
        return status;
    }

    /// <summary>
    /// Projects only the photo column. The result is null both for a missing or deleted product and
    /// for a product without a photo.
    /// </summary>
    public Task<byte[]?> FotoGetirAsync(Guid urunId)
        => _context.Urunler.Where(w => w.Id == urunId && !w.RowIsDeleted).Select(s => s.Foto).FirstOrDefaultAsync();

    /// <summary>
    /// Seçili ürünü farklı modülde (örn. mutfak) ikinci bir kart olarak çoğaltır. Kaynağın
    /// seçenek grupları/seçenekleri ve reçete kalemleri de yeni kayda kopyalanır; fotoğraf ve
    /// kategori/KDS aynen aktarılır. Orijinal ürün değişmez.
    /// </summary>
    public async Task<MellanexResultDto<UrunRes>> KopyalaAsync(Guid id, UrunModulu hedefModul)
    {
        MellanexResultDto<UrunRes> status = new();

        // Alt varlıklar (grup/seçenek/reçete) ürünle birlikte yüklenir.
        var kaynak = await Table
            .Include(u => u.SecenekGruplari!).ThenInclude(g => g.Secenekler!)
            .Include(u => u.ReceteKalemleri!)
            .FirstOrDefaultAsync(u => u.Id == id && !u.RowIsDeleted);
        if (kaynak is null)
            return status.Set(HttpStatusCode.NotFound, "Ürün bulunamadı.");

        // An undefined module value falls back to Restoran, the same rule ToEntityAsync uses.
        if (!Enum.IsDefined(hedefModul))
            hedefModul = UrunModulu.Restoran;

        // Benzersiz yeni kod üret (ör. BRG-0001-K1); sonuç 30 karakter sınırını aşarsa baştan kırpılır.
        string kod = await KopyaKoduUretAsync(kaynak.UrunKodu);

        // Barkod, TartiPlu, KomboMu, MenuOnerisiGoster, SubeId and RowIsActive are not set, so the
        // copy takes their default values and has no barcode. Child groups, options and recipe
        // lines are built as new objects with no ids and are linked through the navigation
        // collections, so EF inserts them as new rows. The allergen list is copied so the two
        // entities do not share one list instance.
        var yeni = new Urun
        {
            KategoriId = kaynak.KategoriId,
            KdsIstasyonId = kaynak.KdsIstasyonId,
            UrunKodu = kod,
            Ad = kaynak.Ad,
            Aciklama = kaynak.Aciklama,
            Foto = kaynak.Foto,
            FotoSadeceQrMenude = kaynak.FotoSadeceQrMenude,
            RenkKodu = kaynak.RenkKodu,
            Fiyat = kaynak.Fiyat,
            KdvOrani = kaynak.KdvOrani,
            HazirlikSuresiDk = kaynak.HazirlikSuresiDk,
            SatisBirimi = kaynak.SatisBirimi,
            Modul = hedefModul,
            MutfaktaGosterilsin = kaynak.MutfaktaGosterilsin,
            StokTakipli = kaynak.StokTakipli,
            Sira = kaynak.Sira,
            Kalori = kaynak.Kalori,
            Alerjenler = new List<Alerjen>(kaynak.Alerjenler),
            SecenekGruplari = kaynak.SecenekGruplari?.Select(g => new UrunSecenekGrubu
            {
                Ad = g.Ad,
                Zorunlu = g.Zorunlu,
                CokluSecim = g.CokluSecim,
                EnAzSecim = g.EnAzSecim,
                EnCokSecim = g.EnCokSecim,
                Sira = g.Sira,
                Secenekler = (g.Secenekler ?? new List<UrunSecenek>())
                    .Select(s => new UrunSecenek { Ad = s.Ad, EkFiyat = s.EkFiyat, Sira = s.Sira })
                    .ToList()
            }).ToList(),
            ReceteKalemleri = kaynak.ReceteKalemleri?.Select(r => new UrunRecete
            {
                StokKalemId = r.StokKalemId,
                Miktar = r.Miktar,
                Birim = r.Birim
            }).ToList()
        };

        // The copy is saved straight away. AddValidAsync is not called, so the uniqueness checks
        // do not run on this path.
        await _context.Urunler.AddAsync(yeni);
        await _context.SaveChangesAsync();

        // Reads the copy back through the ToDto projection, so the response carries FotoVarMi
        // instead of the photo bytes.
        return await GetFirstAsync(w => w.Id == yeni.Id && !w.RowIsDeleted);
    }

    /// <summary>
    /// Tries suffixes -K1 through -K999 and returns the first one not held by a non-deleted row.
    /// For example, BRG-0001 gives BRG-0001-K1, or BRG-0001-K2 if that code is already taken.
    /// </summary>
    private async Task<string> KopyaKoduUretAsync(string kaynakKodu)
    {
        for (int sayac = 1; sayac < 1000; sayac++)
        {
            string aday = $"{kaynakKodu}-K{sayac}";
            // Keeps the last 30 characters so the suffix survives. For example, a 28-character
            // code plus "-K1" makes 31 characters, so its first character is dropped.
            if (aday.Length > 30) aday = aday[^30..];
            if (!await Table.IgnoreQueryFilters().AnyAsync(w => w.UrunKodu == aday && !w.RowIsDeleted))
                return aday;
        }
        // After 999 taken candidates, this appends a dash and a 32-digit hex Guid, then keeps the
        // first 30 characters. Unlike the loop, it keeps the front of the string and runs no
        // existence check.
        return $"{kaynakKodu}-{Guid.NewGuid():N}"[..30];
    }

    /// <summary>
    /// Products count as ordering siblings only within the same category.
    /// </summary>
    protected override Expression<Func<Urun, bool>> SiraKardesSuzgeci(Urun kayit) =>
        w => w.KategoriId == kayit.KategoriId;

    /// <summary>
    /// Translated into SQL by EF. A product with no branch shows the name of a non-deleted branch
    /// flagged MerkezMi, and MerkeziMi is true. Only whether a photo exists is returned, never its
    /// bytes.
    /// </summary>
    protected override Expression<Func<Urun, UrunRes>> ToDto() => entity => new UrunRes
    {
        Id = entity.Id,
        SubeId = entity.SubeId,
        SubeAdi = entity.SubeId != null
            ? _context.Subeler.Where(w => w.Id == entity.SubeId).Select(s => s.Ad).FirstOrDefault()
            : _context.Subeler.Where(w => w.MerkezMi && !w.RowIsDeleted).Select(s => s.Ad).FirstOrDefault(),
        KategoriId = entity.KategoriId,
        KategoriAdi = entity.Kategori == null ? null : entity.Kategori.Ad,
        KategoriRenkKodu = entity.Kategori == null ? null : entity.Kategori.RenkKodu,
        KdsIstasyonId = entity.KdsIstasyonId,
        KdsIstasyonAdi = entity.KdsIstasyon == null ? null : entity.KdsIstasyon.Ad,
        UrunKodu = entity.UrunKodu,
        Barkod = entity.Barkod,
        Ad = entity.Ad,
        Aciklama = entity.Aciklama,
        FotoVarMi = entity.Foto != null,
        FotoSadeceQrMenude = entity.FotoSadeceQrMenude,
        Fiyat = entity.Fiyat,
        KdvOrani = entity.KdvOrani,
        HazirlikSuresiDk = entity.HazirlikSuresiDk,
        SatisBirimi = entity.SatisBirimi,
        TartiPlu = entity.TartiPlu,
        Modul = entity.Modul,
        MutfaktaGosterilsin = entity.MutfaktaGosterilsin,
        StokTakipli = entity.StokTakipli,
        KomboMu = entity.KomboMu,
        MenuOnerisiGoster = entity.MenuOnerisiGoster,
        RenkKodu = entity.RenkKodu,
        Sira = entity.Sira,
        Kalori = entity.Kalori,
        Alerjenler = entity.Alerjenler,
        MerkeziMi = entity.SubeId == null,
        Aktif = entity.RowIsActive
    };

    /// <summary>
    /// Blank barcode and PLU values are stored as null, and other strings are trimmed. Undefined
    /// enum values fall back to Adet or Restoran. The returned task comes from building the child
    /// rows, so callers must await it before saving.
    /// </summary>
    protected override Task ToEntityAsync(ref Urun entity, UrunReq dto)
    {
        entity.KategoriId = dto.KategoriId;
        entity.KdsIstasyonId = dto.KdsIstasyonId;
        entity.UrunKodu = dto.UrunKodu;
        entity.Barkod = string.IsNullOrWhiteSpace(dto.Barkod) ? null : dto.Barkod.Trim();
        entity.Ad = dto.Ad;
        entity.Aciklama = dto.Aciklama;
        // FotoSil takes priority over any upload. A null or empty upload keeps the existing photo.
        if (dto.FotoSil)
            entity.Foto = null;
        else if (dto.Foto is { Length: > 0 })
            entity.Foto = dto.Foto;
        entity.FotoSadeceQrMenude = dto.FotoSadeceQrMenude;
        entity.Fiyat = dto.Fiyat;
        entity.KdvOrani = dto.KdvOrani;
        entity.HazirlikSuresiDk = dto.HazirlikSuresiDk;
        entity.SatisBirimi = Enum.IsDefined(dto.SatisBirimi) ? dto.SatisBirimi : SatisBirimi.Adet;
        entity.TartiPlu = string.IsNullOrWhiteSpace(dto.TartiPlu) ? null : dto.TartiPlu.Trim();
        entity.Modul = Enum.IsDefined(dto.Modul) ? dto.Modul : UrunModulu.Restoran;
        entity.MutfaktaGosterilsin = dto.MutfaktaGosterilsin;
        entity.StokTakipli = dto.StokTakipli;
        entity.KomboMu = dto.KomboMu;
        entity.MenuOnerisiGoster = dto.MenuOnerisiGoster;
        entity.RenkKodu = dto.RenkKodu;
        entity.Sira = dto.Sira;
        entity.Kalori = dto.Kalori;
        // A null allergen list is stored as an empty list.
        entity.Alerjenler = dto.Alerjenler ?? new List<Alerjen>();
        entity.RowIsActive = dto.Aktif;
        return NesneAgaciniKurAsync(entity, dto);
    }

    // Seçenek grupları ve reçete kalemleri ürünün kendi nesne ağacı — aynı kayda bağlanır.
    private async Task NesneAgaciniKurAsync(Urun entity, UrunReq dto)
    {
        // With no groups and no recipe lines this returns without touching the product's existing
        // child rows. Otherwise, on an existing product, each submitted non-empty collection
        // replaces the rows of the same kind.
        if (dto.SecenekGruplari.Count == 0 && dto.Receteler.Count == 0)
            return;

        // An empty id means the product has not been saved yet, so its children can be attached
        // through the navigation collections.
        var yeniUrun = entity.Id == Guid.Empty;

        var gruplar = dto.SecenekGruplari.Select(g => new UrunSecenekGrubu
        {
            Ad = g.Ad,
            Zorunlu = g.Zorunlu,
            CokluSecim = g.CokluSecim,
            EnAzSecim = g.EnAzSecim,
            EnCokSecim = g.EnCokSecim,
            Sira = g.Sira,
            Secenekler = new List<UrunSecenek>(
                g.Secenekler.Select(s => new UrunSecenek { Ad = s.Ad, EkFiyat = s.EkFiyat, Sira = s.Sira }))
        }).ToList();

        var receteler = new List<UrunRecete>();
        if (dto.Receteler.Count > 0)
        {
            // Loads the units of all referenced stock items in one query. A line without an
            // explicit unit takes its stock item's unit, or Adet if that item is not found.
            var kalemIdleri = dto.Receteler.Select(r => r.StokKalemId).Distinct().ToList();
            var birimler = await _context.StokKalemleri.Where(w => kalemIdleri.Contains(w.Id)).ToDictionaryAsync(k => k.Id, k => k.Birim);
            receteler = dto.Receteler.Select(r => new UrunRecete
            {
                StokKalemId = r.StokKalemId,
                Miktar = r.Miktar,
                Birim = r.Birim ?? (birimler.TryGetValue(r.StokKalemId, out var b) ? b : StokBirim.Adet)
            }).ToList();
        }

        // On a new product, an empty collection is left unassigned rather than set to an empty
        // list.
        if (yeniUrun)
        {
            if (gruplar.Count > 0)
                entity.SecenekGruplari = gruplar;
            if (receteler.Count > 0)
                entity.ReceteKalemleri = receteler;
            return;
        }

        // Mevcut üründe alt satırlar ürün kimliğine bağlanıp ayrıca eklenir.
        foreach (UrunSecenekGrubu grup in gruplar)
            grup.UrunId = entity.Id;
        // Recipe lines also get the product id explicitly, because on an existing product they are
        // added through their own set and not through the product's collection.
        foreach (UrunRecete kalem in receteler)
            kalem.UrunId = entity.Id;

        if (gruplar.Count > 0)
        {
            // Old options are removed along with their groups, then the new groups are added. This
            // happens only when groups were sent, so sending recipe lines alone leaves the
            // existing groups untouched.
            var eskiGruplar = await _context.Set<UrunSecenekGrubu>().Include(g => g.Secenekler!)
                .Where(w => w.UrunId == entity.Id).ToListAsync();
            foreach (UrunSecenekGrubu eski in eskiGruplar)
                if (eski.Secenekler != null)
                    _context.Set<UrunSecenek>().RemoveRange(eski.Secenekler);
            _context.Set<UrunSecenekGrubu>().RemoveRange(eskiGruplar);
            await _context.Set<UrunSecenekGrubu>().AddRangeAsync(gruplar);
        }
        // Recipe lines are replaced only when some were sent, so sending groups alone keeps the
        // existing recipe.
        if (receteler.Count > 0)
        {
            var eskiReceteler = await _context.Set<UrunRecete>().Where(w => w.UrunId == entity.Id).ToListAsync();
            _context.Set<UrunRecete>().RemoveRange(eskiReceteler);
            await _context.Set<UrunRecete>().AddRangeAsync(receteler);
        }
    }

    /// <summary>
    /// Base validation runs first and can stop the delete on its own. After that, the delete is
    /// blocked if any non-deleted line on an open check still refers to this product. In that case
    /// the result comes from KullanimdaHatasiVer, which receives the status and the message.
    /// </summary>
    protected override async Task<bool> DeleteValid(MellanexResultDto status, Urun entity)
    {
        if (!await base.DeleteValid(status, entity))
            return false;

        bool adisyondaKullanilmis = await _context.AdisyonKalemleri
            .AnyAsync(w => w.UrunId == entity.Id && w.Adisyon.Durum == AdisyonDurum.Acik && !w.RowIsDeleted);

        return !adisyondaKullanilmis || KullanimdaHatasiVer(status, "Ürün açık adisyonlarda kullanıldığı için silinemez.");
    }
}
