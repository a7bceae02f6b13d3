/*
 * Manages option templates, each storing a product's option groups and options as camelCase JSON
 * in one text column, and copies them into per-product group and option rows. Reads parse that
 * JSON through Coz to report group counts or full group lists, with usage counts taken from
 * non-deleted products grouped by template id. Templates are built either from request content or
 * from an existing product's groups. Applying one queues new rows through GruplariEkle before a
 * single SaveChangesAsync. Lookups skip rows flagged RowIsDeleted, and deleting only sets that
 * flag.
 */
using System.Net;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.SecenekSablon;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class SecenekSablonServisi : ISecenekSablonServisi
{
    /// <summary>
    /// One context is shared by every method, so rows queued by GruplariEkle are written only when
    /// the calling method saves.
    /// </summary>
    private readonly RestoranDbContext fdx;

    public SecenekSablonServisi(RestoranDbContext context)
    {
        fdx = context;
    }

    public async Task<MellanexResultDto<IEnumerable<SecenekSablonRes>>> TumunuGetirAsync()
    {
        var liste = await fdx.SecenekSablonlari
            .Where(s => !s.RowIsDeleted)
            .OrderBy(s => s.Ad)
            .ToListAsync();

        // Counts for all templates are loaded in one grouped query, so each row below needs only a
        // dictionary lookup rather than its own query.
        var kullanim = await KullanimSayilariAsync();

        return new MellanexResultDto<IEnumerable<SecenekSablonRes>>
        {
            Result = liste.Select(s => new SecenekSablonRes
            {
                Id = s.Id,
                Ad = s.Ad,
                GrupSayisi = Coz(s.Icerik).Gruplar.Count,
                KullananSayisi = kullanim.TryGetValue(s.Id, out var k) ? k : 0
            }).ToList()
        };
    }

    public async Task<MellanexResultDto<SecenekSablonDetayRes>> DetayGetirAsync(Guid id)
    {
        var sonuc = new MellanexResultDto<SecenekSablonDetayRes>();
        var sablon = await fdx.SecenekSablonlari.FirstOrDefaultAsync(s => s.Id == id && !s.RowIsDeleted);
        if (sablon is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        var kullanim = await KullanimSayilariAsync();
        sonuc.Result = new SecenekSablonDetayRes
        {
            Id = sablon.Id,
            Ad = sablon.Ad,
            Gruplar = Coz(sablon.Icerik).Gruplar,
            KullananSayisi = kullanim.TryGetValue(sablon.Id, out var k) ? k : 0
        };
        return sonuc;
    }

    public async Task<MellanexResultDto<SecenekSablonRes>> IcerikleOlusturAsync(SecenekSablonKaydetReq req)
    {
        var sonuc = new MellanexResultDto<SecenekSablonRes>();
        if (string.IsNullOrWhiteSpace(req.Ad))
            return sonuc.Set(HttpStatusCode.BadRequest, "Şablon adı zorunludur.");

        // A null group list becomes an empty one, so the stored JSON always has a groups array and
        // GrupSayisi is 0.
        var icerik = new SablonIcerik { Gruplar = req.Gruplar ?? new List<SablonGrup>() };
        var sablon = new SecenekSablonu
        {
            Ad = req.Ad.Trim(),
            Icerik = JsonSerializer.Serialize(icerik, JsonAyar)
        };

        await fdx.SecenekSablonlari.AddAsync(sablon);
        await fdx.SaveChangesAsync();

        // KullananSayisi is left at its default because a new template has no products yet.
        sonuc.Result = new SecenekSablonRes
        {
            Id = sablon.Id,
            Ad = sablon.Ad,
            GrupSayisi = icerik.Gruplar.Count
        };
        return sonuc;
    }

    public async Task<MellanexResultDto<SecenekSablonRes>> GuncelleAsync(Guid id, SecenekSablonKaydetReq req)
    {
        var sonuc = new MellanexResultDto<SecenekSablonRes>();
        if (string.IsNullOrWhiteSpace(req.Ad))
            return sonuc.Set(HttpStatusCode.BadRequest, "Şablon adı zorunludur.");

        var sablon = await fdx.SecenekSablonlari.FirstOrDefaultAsync(s => s.Id == id && !s.RowIsDeleted);
        if (sablon is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        // Content is replaced wholesale, not merged; products already built from this template
        // keep their copied rows until TumUrunlereUygulaAsync rewrites them.
        var icerik = new SablonIcerik { Gruplar = req.Gruplar ?? new List<SablonGrup>() };
        sablon.Ad = req.Ad.Trim();
        sablon.Icerik = JsonSerializer.Serialize(icerik, JsonAyar);
        await fdx.SaveChangesAsync();

        sonuc.Result = new SecenekSablonRes
        {
            Id = sablon.Id,
            Ad = sablon.Ad,
            GrupSayisi = icerik.Gruplar.Count
        };
        return sonuc;
    }

    /// <summary>
    /// Şablonun içeriğini, bu şablona bağlı silinmemiş tüm ürünlere uygular. İlgili her
    /// ürünün mevcut seçenek grup/seçenek kayıtları kaldırılıp şablondan baştan üretilir;
    /// şablonun kendi içeriği olduğu gibi kalır. Güncellenen ürün sayısını döner.
    /// </summary>
    public async Task<MellanexResultDto<int>> TumUrunlereUygulaAsync(Guid id)
    {
        var sonuc = new MellanexResultDto<int>();
        var sablon = await fdx.SecenekSablonlari.FirstOrDefaultAsync(s => s.Id == id && !s.RowIsDeleted);
        if (sablon is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        var urunIdler = await fdx.Urunler
            .Where(u => u.SecenekSablonId == id && !u.RowIsDeleted)
            .Select(u => u.Id)
            .ToListAsync();

        // Parsed once and reused for every product in the loop.
        var icerik = Coz(sablon.Icerik);

        foreach (var urunId in urunIdler)
        {
            // Only non-deleted groups are loaded, so groups already flagged deleted stay as they
            // are.
            var eskiGruplar = await fdx.UrunSecenekGruplari.Where(g => g.UrunId == urunId && !g.RowIsDeleted).ToListAsync();
            var eskiGrupIdler = eskiGruplar.Select(g => g.Id).ToList();
            // Options are found through the ids of the groups just loaded, because options
            // reference their group rather than the product.
            var eskiSecenekler = await fdx.UrunSecenekleri.Where(s => eskiGrupIdler.Contains(s.GrupId) && !s.RowIsDeleted).ToListAsync();
            fdx.UrunSecenekleri.RemoveRange(eskiSecenekler);
            fdx.UrunSecenekGruplari.RemoveRange(eskiGruplar);

            // New rows are queued in the same change tracker as the removals, so nothing is
            // written per product.
            GruplariEkle(icerik, urunId);
        }

        // A single save writes the removals and additions for every product together.
        await fdx.SaveChangesAsync();
        // The count is the number of linked products found, even when the template has no groups.
        sonuc.Result = urunIdler.Count;
        return sonuc;
    }

    private Task<Dictionary<Guid, int>> KullanimSayilariAsync()
    {
        // Example: three products linked to template A, one of them flagged deleted, gives A → 2;
        // products with no template are excluded by the null check.
        return fdx.Urunler
            .Where(u => u.SecenekSablonId != null && !u.RowIsDeleted)
            .GroupBy(u => u.SecenekSablonId!.Value)
            .Select(g => new { g.Key, Sayi = g.Count() })
            .ToDictionaryAsync(x => x.Key, x => x.Sayi);
    }

    /// <summary>
    /// Only adds entities to the context without saving. Options are attached through the group's
    /// Secenekler navigation, so they are inserted with their group.
    /// </summary>
    private void GruplariEkle(SablonIcerik icerik, Guid urunId)
    {
        foreach (var g in icerik.Gruplar)
        {
            fdx.UrunSecenekGruplari.Add(new UrunSecenekGrubu
            {
                UrunId = urunId,
                Ad = g.Ad,
                Zorunlu = g.Zorunlu,
                CokluSecim = g.CokluSecim,
                EnAzSecim = g.EnAzSecim,
                EnCokSecim = g.EnCokSecim,
                Sira = g.Sira,
                Secenekler = g.Secenekler.Select(s => new UrunSecenek
                {
                    Ad = s.Ad,
                    EkFiyat = s.EkFiyat,
                    Sira = s.Sira
                }).ToList()
            });
        }
    }

    public async Task<MellanexResultDto<SecenekSablonRes>> OlusturAsync(SecenekSablonOlusturReq req)
    {
        var sonuc = new MellanexResultDto<SecenekSablonRes>();
        if (string.IsNullOrWhiteSpace(req.Ad))
            return sonuc.Set(HttpStatusCode.BadRequest, "Şablon adı zorunludur.");

        // Ordering by Sira here fixes the group order stored in the JSON; a product with groups at
        // Sira 2 and 1 is saved as 1, 2.
        var gruplar = await fdx.UrunSecenekGruplari
            .Where(g => g.UrunId == req.UrunId && !g.RowIsDeleted)
            .OrderBy(g => g.Sira)
            .ToListAsync();

        // A product with no live groups cannot seed a template, so nothing is created.
        if (gruplar.Count == 0)
            return sonuc.Set(HttpStatusCode.BadRequest, "Seçilen üründe kaydedilecek seçenek yok.");

        var grupIdler = gruplar.Select(g => g.Id).ToList();
        var secenekler = await fdx.UrunSecenekleri
            .Where(s => grupIdler.Contains(s.GrupId) && !s.RowIsDeleted)
            .OrderBy(s => s.Sira)
            .ToListAsync();

        // Because secenekler is already sorted by Sira, filtering it per group keeps each group's
        // options in Sira order.
        var icerik = new SablonIcerik
        {
            Gruplar = gruplar.Select(g => new SablonGrup
            {
                Ad = g.Ad,
                Zorunlu = g.Zorunlu,
                CokluSecim = g.CokluSecim,
                EnAzSecim = g.EnAzSecim,
                EnCokSecim = g.EnCokSecim,
                Sira = g.Sira,
                Secenekler = secenekler.Where(s => s.GrupId == g.Id).Select(s => new SablonSecenek
                {
                    Ad = s.Ad,
                    EkFiyat = s.EkFiyat,
                    Sira = s.Sira
                }).ToList()
            }).ToList()
        };

        // The source product's SecenekSablonId is not set, so it does not count as using the new
        // template.
        var sablon = new SecenekSablonu
        {
            Ad = req.Ad.Trim(),
            Icerik = JsonSerializer.Serialize(icerik, JsonAyar)
        };

        await fdx.SecenekSablonlari.AddAsync(sablon);
        await fdx.SaveChangesAsync();

        sonuc.Result = new SecenekSablonRes
        {
            Id = sablon.Id,
            Ad = sablon.Ad,
            GrupSayisi = icerik.Gruplar.Count
        };
        return sonuc;
    }

    public async Task<MellanexResultDto> UygulaAsync(Guid sablonId, SecenekSablonUygulaReq req)
    {
        var sonuc = new MellanexResultDto();
        var sablon = await fdx.SecenekSablonlari.FirstOrDefaultAsync(s => s.Id == sablonId && !s.RowIsDeleted);
        if (sablon is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        var urun = await fdx.Urunler.FirstOrDefaultAsync(u => u.Id == req.UrunId && !u.RowIsDeleted);
        if (urun is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Ürün bulunamadı.");

        var icerik = Coz(sablon.Icerik);
        // The template's groups are added on top of the product's current groups; this method
        // removes none of them.
        GruplariEkle(icerik, req.UrunId);

        // Linking the product makes it count in KullananSayisi and be rewritten by
        // TumUrunlereUygulaAsync; the link and the new rows are written in one save.
        urun.SecenekSablonId = sablonId;
        await fdx.SaveChangesAsync();

        return sonuc;
    }

    public async Task<MellanexResultDto> SilAsync(Guid id)
    {
        var sonuc = new MellanexResultDto();
        var sablon = await fdx.SecenekSablonlari.FirstOrDefaultAsync(s => s.Id == id && !s.RowIsDeleted);
        if (sablon is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        // Soft delete: products keep their SecenekSablonId and copied rows, but the template no
        // longer appears in lookups.
        sablon.RowIsDeleted = true;
        await fdx.SaveChangesAsync();
        return sonuc;
    }

    private static SablonIcerik Coz(string json)
    {
        // The JSON literal null deserializes to null, which falls back to empty content; malformed
        // JSON throws instead.
        return JsonSerializer.Deserialize<SablonIcerik>(json, JsonAyar) ?? new SablonIcerik();
    }

    /// <summary>
    /// One static options object is used for both writing and reading, so stored property names
    /// stay camelCase in both directions.
    /// </summary>
    private static readonly JsonSerializerOptions JsonAyar = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase
    };
}
