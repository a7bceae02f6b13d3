/*
 * Stores restaurant campaigns through RestoranDbContext, maps them to and from request and
 * response DTOs, and turns active campaigns into rule objects that KampanyaDegerlendirici uses to
 * price a basket. Create, update and delete each call KampanyaDegisti on the QR notifier only
 * after SaveChangesAsync returns. Create and update then reload the campaign through GetByIdAsync.
 * Reads skip soft-deleted campaigns and, through filtered Include, soft-deleted conditions and
 * targets. Deleting only sets RowIsDeleted. Evaluation rebuilds the rule list from the database on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.QrMenu;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Kampanya motorunun işlemesi için CRUD ve değerlendirme.
/// </summary>
public class KampanyaServisi : IKampanyaServisi
{
    private readonly RestoranDbContext _context;
    /// <summary>
    /// Receives KampanyaDegisti after each successful create, update or delete.
    /// </summary>
    private readonly Mellanex.Restoran.Application.Abstractions.QrMenu.IQrKampanyaBildirici _qrBildirici;

    public KampanyaServisi(
        RestoranDbContext context,
        Mellanex.Restoran.Application.Abstractions.QrMenu.IQrKampanyaBildirici qrBildirici)
    {
        _context = context;
        _qrBildirici = qrBildirici;
    }

    /// <summary>
    /// Inactive campaigns are listed too, unlike the rule loader. Ordering puts the highest Oncelik
    /// first and breaks ties by Ad. With no rows the Result is an empty list.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<KampanyaRes>>> TumunuGetirAsync()
    {
        var liste = await _context.Kampanyalar
            .Where(k => !k.RowIsDeleted)
            .Include(k => k.Kosullar.Where(x => !x.RowIsDeleted))
            .Include(k => k.Hedefler.Where(x => !x.RowIsDeleted))
            .OrderByDescending(k => k.Oncelik)
            .ThenBy(k => k.Ad)
            .ToListAsync();

        return new MellanexResultDto<IEnumerable<KampanyaRes>>
        {
            Result = liste.Select(ToDto).ToList()
        };
    }

    public async Task<MellanexResultDto<KampanyaRes>> GetByIdAsync(Guid id)
    {
        var status = new MellanexResultDto<KampanyaRes>();
        var k = await KampanyaYukle(id);
        // A missing id and a soft-deleted id both give NotFound.
        if (k is null) return status.Set(HttpStatusCode.NotFound, "Kampanya bulunamadı.");
        status.Result = ToDto(k);
        return status;
    }

    public async Task<MellanexResultDto<KampanyaRes>> OlusturAsync(KampanyaReq req)
    {
        var status = new MellanexResultDto<KampanyaRes>();
        // Ad is the only field checked here, and the check runs before anything is written.
        if (string.IsNullOrWhiteSpace(req.Ad))
            return status.Set(HttpStatusCode.BadRequest, "Kampanya adı zorunludur.");

        var kampanya = new Kampanya();
        AlanlariYaz(kampanya, req);
        // These children get no KampanyaId, so EF Core links them to the parent through the
        // navigation collections when the parent is added.
        kampanya.Kosullar = req.Kosullar
            .Select(k => new KampanyaKosul { Tip = k.Tip, Deger = k.Deger })
            .ToList();
        kampanya.Hedefler = req.Hedefler
            .Select(h => new KampanyaHedef { UrunId = h.UrunId, KategoriId = h.KategoriId })
            .ToList();

        await _context.Kampanyalar.AddAsync(kampanya);
        await _context.SaveChangesAsync();
        _qrBildirici.KampanyaDegisti();
        // Reloading returns the stored state, including the generated Id values of the new
        // campaign and its children.
        return await GetByIdAsync(kampanya.Id);
    }

    public async Task<MellanexResultDto<KampanyaRes>> GuncelleAsync(Guid id, KampanyaReq req)
    {
        var status = new MellanexResultDto<KampanyaRes>();
        if (string.IsNullOrWhiteSpace(req.Ad))
            return status.Set(HttpStatusCode.BadRequest, "Kampanya adı zorunludur.");

        // The tracked campaign is loaded with its non-deleted children, so the RemoveRange calls
        // below act on exactly those rows.
        var kampanya = await KampanyaYukle(id);
        if (kampanya is null) return status.Set(HttpStatusCode.NotFound, "Kampanya bulunamadı.");

        AlanlariYaz(kampanya, req);

        // Alt kayıtları (koşullar + hedefler) sıfırdan değiştir.
        _context.KampanyaKosullari.RemoveRange(kampanya.Kosullar ?? new List<KampanyaKosul>());
        _context.KampanyaHedefleri.RemoveRange(kampanya.Hedefler ?? new List<KampanyaHedef>());
        // Replacement children set KampanyaId explicitly to the campaign being updated.
        kampanya.Kosullar = req.Kosullar
            .Select(k => new KampanyaKosul { KampanyaId = id, Tip = k.Tip, Deger = k.Deger })
            .ToList();
        kampanya.Hedefler = req.Hedefler
            .Select(h => new KampanyaHedef { KampanyaId = id, UrunId = h.UrunId, KategoriId = h.KategoriId })
            .ToList();

        // One save applies the scalar changes, the child removals and the new children together.
        await _context.SaveChangesAsync();
        _qrBildirici.KampanyaDegisti();
        return await GetByIdAsync(id);
    }

    public async Task<MellanexResultDto> SilAsync(Guid id)
    {
        var status = new MellanexResultDto();
        // A campaign that is already soft-deleted is not found, so deleting it a second time
        // returns NotFound. Its conditions and targets are left untouched.
        var kampanya = await _context.Kampanyalar
            .FirstOrDefaultAsync(k => k.Id == id && !k.RowIsDeleted);
        if (kampanya is null) return status.Set(HttpStatusCode.NotFound, "Kampanya bulunamadı.");

        kampanya.RowIsDeleted = true;
        await _context.SaveChangesAsync();
        _qrBildirici.KampanyaDegisti();
        return status;
    }

    /// <summary>
    /// Kalemleri karşı kampanya kurallarına uygulayıp indirim dağılımını döner.
    /// </summary>
    public async Task<MellanexResultDto<KampanyaDegerlendirRes>> DegerlendirAsync(KampanyaDegerlendirReq req)
    {
        // The kind is forced to Unspecified to match the stored dates, which AlanlariYaz also
        // writes as Unspecified. Without Zaman the server's local clock is used.
        var zaman = req.Zaman.HasValue
            ? DateTime.SpecifyKind(req.Zaman.Value, DateTimeKind.Unspecified)
            : DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

        var kalemler = req.Kalemler
            .Select(k => new KampanyaSepetKalemi(k.UrunId, k.KategoriId, k.BirimFiyat, k.Miktar, k.SatirToplam))
            .ToList();
        // The basket total sums the SatirToplam values as given, not BirimFiyat times Miktar. For
        // example, lines of 30 and 20 give 50.
        var toplamTutar = kalemler.Sum(k => k.SatirToplam);

        // SatisTipi reaches the rule engine as its enum name string.
        var baglam = new KampanyaBaglami(zaman, req.SatisTipi.ToString(), req.KuponKodu, toplamTutar);

        var kurallar = await KurallariYukleAsync();
        // Rules are reloaded on each evaluation, so campaign edits apply to the next call.
        var sonuclar = KampanyaDegerlendirici.Degerlendir(kalemler, baglam, kurallar);

        return new MellanexResultDto<KampanyaDegerlendirRes>
        {
            Result = new KampanyaDegerlendirRes
            {
                ToplamIndirim = sonuclar.Sum(s => s.IndirimTutari),
                Kampanyalar = sonuclar.Select(s => new KampanyaSonucRes
                {
                    KampanyaId = s.KampanyaId,
                    Ad = s.Ad,
                    IndirimTutari = s.IndirimTutari
                }).ToList()
            }
        };
    }

    /// <summary>
    /// Gives callers the same rule list that DegerlendirAsync builds.
    /// </summary>
    public async Task<IReadOnlyList<KampanyaKurali>> AktifKurallariGetirAsync()
        => await KurallariYukleAsync();

    private async Task<List<KampanyaKurali>> KurallariYukleAsync()
    {
        // Only campaigns that are both not deleted and active become rules. Date windows, coupons
        // and conditions are left to KampanyaDegerlendirici; a campaign's coupon is handed on as a
        // KuponKodu condition.
        var kampanyalar = await _context.Kampanyalar
            .Where(k => !k.RowIsDeleted && k.RowIsActive)
            .Include(k => k.Kosullar.Where(x => !x.RowIsDeleted))
            .Include(k => k.Hedefler.Where(x => !x.RowIsDeleted))
            .ToListAsync();

        // For example, a campaign with one stored condition and a coupon code yields two condition
        // rules, while the same campaign without a coupon yields one.
        return kampanyalar.Select(k => new KampanyaKurali(
            k.Id, k.Ad, k.Oncelik, k.Birlesemez,
            k.BaslangicTarihi, k.BitisTarihi,
            k.EtkiTipi, k.EtkiDegeri, k.AlAdet, k.OdeAdet,
            (k.Kosullar ?? new List<KampanyaKosul>())
                .Select(x => new KampanyaKosulKurali(x.Tip, x.Deger))
                .Concat(k.KuponKodu == null ? [] : [new KampanyaKosulKurali(Domain.Enums.KampanyaKosulTipi.KuponKodu, k.KuponKodu)]).ToList(),
            (k.Hedefler ?? new List<KampanyaHedef>())
                .Select(x => new KampanyaHedefKurali(x.UrunId, x.KategoriId)).ToList()
        )).ToList();
    }

    /// <summary>
    /// Returns a tracked entity shared by GetByIdAsync and GuncelleAsync. It does not filter on
    /// RowIsActive, so inactive campaigns can still be read and edited.
    /// </summary>
    private Task<Kampanya?> KampanyaYukle(Guid id)
        => _context.Kampanyalar
            .Include(k => k.Kosullar.Where(x => !x.RowIsDeleted))
            .Include(k => k.Hedefler.Where(x => !x.RowIsDeleted))
            .FirstOrDefaultAsync(k => k.Id == id && !k.RowIsDeleted);

    /// <summary>
    /// Shared by create and update, and overwrites every scalar field, so update is a full
    /// replacement rather than a patch.
    /// </summary>
    private static void AlanlariYaz(Kampanya kampanya, KampanyaReq req)
    {
        kampanya.Ad = req.Ad;
        // A null Kod is stored as an empty string.
        kampanya.Kod = req.Kod ?? string.Empty;
        kampanya.Oncelik = req.Oncelik;
        kampanya.Birlesemez = req.Birlesemez;
        // A blank coupon is stored as null, so no KuponKodu condition is generated for it. A
        // padded code is stored trimmed.
        kampanya.KuponKodu = string.IsNullOrWhiteSpace(req.KuponKodu) ? null : req.KuponKodu.Trim();
        kampanya.BaslangicTarihi = req.BaslangicTarihi.HasValue
            ? DateTime.SpecifyKind(req.BaslangicTarihi.Value, DateTimeKind.Unspecified)
            : (DateTime?)null;
        kampanya.BitisTarihi = req.BitisTarihi.HasValue
            ? DateTime.SpecifyKind(req.BitisTarihi.Value, DateTimeKind.Unspecified)
            : (DateTime?)null;
        // An undefined enum value keeps the current EtkiTipi. On create that is the new entity's
        // default.
        kampanya.EtkiTipi = Enum.IsDefined(typeof(Domain.Enums.KampanyaEtkiTipi), req.EtkiTipi)
            ? req.EtkiTipi : kampanya.EtkiTipi;
        kampanya.EtkiDegeri = req.EtkiDegeri;
        kampanya.AlAdet = req.AlAdet;
        kampanya.OdeAdet = req.OdeAdet;
        kampanya.Aciklama = req.Aciklama;
        // RowIsActive decides whether KurallariYukleAsync turns the campaign into a rule.
        kampanya.RowIsActive = req.Aktif;
    }

    /// <summary>
    /// Null child collections map to empty lists, so Kosullar and Hedefler are never null in the
    /// response.
    /// </summary>
    private static KampanyaRes ToDto(Kampanya k) => new()
    {
        Id = k.Id,
        Ad = k.Ad,
        Kod = k.Kod,
        Oncelik = k.Oncelik,
        Birlesemez = k.Birlesemez,
        KuponKodu = k.KuponKodu,
        BaslangicTarihi = k.BaslangicTarihi,
        BitisTarihi = k.BitisTarihi,
        EtkiTipi = k.EtkiTipi,
        EtkiDegeri = k.EtkiDegeri,
        AlAdet = k.AlAdet,
        OdeAdet = k.OdeAdet,
        Aciklama = k.Aciklama,
        Aktif = k.RowIsActive,
        Kosullar = (k.Kosullar ?? new List<KampanyaKosul>())
            .Select(x => new KampanyaKosulRes { Id = x.Id, Tip = x.Tip, Deger = x.Deger }).ToList(),
        Hedefler = (k.Hedefler ?? new List<KampanyaHedef>())
            .Select(x => new KampanyaHedefRes { Id = x.Id, UrunId = x.UrunId, KategoriId = x.KategoriId }).ToList()
    };
}
