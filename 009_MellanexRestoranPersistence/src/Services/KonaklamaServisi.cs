/*
 * Runs the stay (folio) workflow on the injected EF Core context. It lists open stays, returns one
 * folio, posts charges, payments and refunds, checks guests out, and builds the floor-plan room
 * cards. The posting and checkout methods both load a tracked stay, reject it unless its status is
 * Acik, change it and save. They then re-read the result through FolyoGetirAsync, so every folio
 * response passes through the same projection and balance calculation. The balance is never
 * stored: it is computed in memory as ToplamTutar minus OdenenTutar.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;
using System.Linq.Expressions;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Konaklama (folyo/check-in) yönetimi:
/// açık konaklamalar, folyo hareketleri, check-out ve Kat Planı kart listesi.
/// </summary>
public class KonaklamaServisi : IKonaklamaServisi
{
    /// <summary>
    /// Single unit of work for this service: changes to entities loaded through it are written only
    /// when SaveChangesAsync runs.
    /// </summary>
    private readonly RestoranDbContext _context;
    /// <summary>
    /// Supplies the id of the currently active staff member, which may be null.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;

    public KonaklamaServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi)
    {
        _context = context;
        _aktifPersonelServisi = aktifPersonelServisi;
    }

    /// <summary>
    /// Açık (Aktif) konaklamaları, giriş tarihine göre sıralı listeler.
    /// Bakiye bu metotta hesaplanır.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<KonaklamaRes>>> AcikListeGetirAsync()
    {
        // Projected results are plain DTOs, so nothing here is change-tracked.
        var list = await _context.Konaklamalar
            .Where(k => k.Durum == KonaklamaDurumu.Acik && !k.RowIsDeleted)
            .OrderBy(k => k.GirisZamani)
            .Select(Projeksiyon())
            .ToListAsync();

        // Balance is filled in after materialization; for example, a total of 1500 with 1000 paid
        // gives 500, and overpayment gives a negative value.
        foreach (var k in list)
            k.Bakiye = k.ToplamTutar - k.OdenenTutar;

        return new MellanexResultDto<IEnumerable<KonaklamaRes>> { Result = list };
    }

    /// <summary>Tek bir konaklamanın folyo detayını hesaplanmış bakiyeyle döner.</summary>
    public async Task<MellanexResultDto<KonaklamaRes>> FolyoGetirAsync(Guid id)
    {
        var status = new MellanexResultDto<KonaklamaRes>();

        // Soft-deleted stays are treated as not found, but a closed stay is still returned.
        var res = await _context.Konaklamalar
            .Where(k => k.Id == id && !k.RowIsDeleted)
            .Select(Projeksiyon())
            .FirstOrDefaultAsync();

        if (res == null)
            return status.Set(HttpStatusCode.NotFound, "Konaklama bulunamadı.");

        res.Bakiye = res.ToplamTutar - res.OdenenTutar;
        status.Result = res;
        return status;
    }

    /// <summary>
    /// Folyoya hareket ekler (ek ücret / ödeme / iade) ve toplamları günceller.
    /// Yalnızca açık konaklamalara hareket eklenebilir.
    /// </summary>
    public async Task<MellanexResultDto<KonaklamaRes>> HareketEkleAsync(Guid id, KonaklamaHareketReq req)
    {
        var status = new MellanexResultDto<KonaklamaRes>();

        // Loaded as a tracked entity so that the total changes below are saved by
        // SaveChangesAsync.
        var konaklama = await _context.Konaklamalar.FirstOrDefaultAsync(k => k.Id == id && !k.RowIsDeleted);
        if (konaklama == null)
            return status.Set(HttpStatusCode.NotFound, "Konaklama bulunamadı.");

        if (konaklama.Durum != KonaklamaDurumu.Acik)
            return status.Set(HttpStatusCode.Conflict, "Konaklama açık değil.");

        // When no active staff id is available, the movement is attributed to the staff member
        // recorded on the stay.
        var personelId = await _aktifPersonelServisi.IdGetirAsync() ?? konaklama.PersonelId;

        // A request value outside the enum is posted as Ekstra, so an unknown numeric type still
        // counts as a charge.
        var tur = Enum.IsDefined(req.Tur) ? req.Tur : KonaklamaHareketTuru.Ekstra;

        await _context.KonaklamaHareketleri.AddAsync(new KonaklamaHareket
        {
            KonaklamaId = id,
            PersonelId = personelId,
            Tur = tur,
            Aciklama = req.Aciklama,
            Tutar = req.Tutar,
            Tarih = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified)
        });

        // Charges raise the total, payments raise the paid amount, and any other defined type
        // lowers it. For example, with total 1000 and paid 800, a 300 payment gives balance -100,
        // and a later 100 refund brings it back to 0.
        if (tur is KonaklamaHareketTuru.OdaUcreti or KonaklamaHareketTuru.Ekstra)
            konaklama.ToplamTutar += req.Tutar;
        else if (tur == KonaklamaHareketTuru.Odeme)
            konaklama.OdenenTutar += req.Tutar;
        else // İade
            konaklama.OdenenTutar -= req.Tutar;

        // One save commits the new movement together with the updated totals.
        await _context.SaveChangesAsync();
        // Re-reading returns the saved movements in date order along with the recomputed balance.
        return await FolyoGetirAsync(id);
    }

    /// <summary>
    /// Çıkış yapar: konaklamayı Cikti durumuna alır; odayı Temizleniyor'a çevirir;
    /// bağlı rezervasyon varsa Tamamlandi'ya çeker.
    /// </summary>
    public async Task<MellanexResultDto<KonaklamaRes>> CikisYapAsync(Guid id)
    {
        var status = new MellanexResultDto<KonaklamaRes>();

        var konaklama = await _context.Konaklamalar.FirstOrDefaultAsync(k => k.Id == id && !k.RowIsDeleted);
        if (konaklama == null)
            return status.Set(HttpStatusCode.NotFound, "Konaklama bulunamadı.");

        if (konaklama.Durum != KonaklamaDurumu.Acik)
            return status.Set(HttpStatusCode.Conflict, "Konaklama açık değil.");

        // Once the status leaves Acik, this stay drops out of the open list and the rack, and
        // further postings or checkouts return Conflict.
        konaklama.Durum = KonaklamaDurumu.Kapandi;
        konaklama.CikisZamani = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified);

        // A missing or soft-deleted room is skipped, and the checkout still succeeds.
        var oda = await _context.Odalar.FirstOrDefaultAsync(o => o.Id == konaklama.OdaId && !o.RowIsDeleted);
        if (oda != null)
            oda.Durum = OdaDurumu.Temizlenecek;

        if (konaklama.RezervasyonId != null)
        {
            // The reservation lookup does not filter on RowIsDeleted.
            var rez = await _context.Rezervasyonlar.FirstOrDefaultAsync(r => r.Id == konaklama.RezervasyonId);
            if (rez != null)
                rez.Durum = RezervasyonDurumu.CikisYapildi;
        }

        // Stay, room and reservation changes are committed together in one save.
        await _context.SaveChangesAsync();
        return await FolyoGetirAsync(id);
    }

    /// <summary>
    /// Kat Planı için kart listesi: her aktif oda + (varsa) o odada konaklayan aktif konaklama.
    /// İki aşamalı: önce aktif konaklamalar tek sorguda alınır,
    /// sonra odalar bellekteki bu sette eşleştirilir — sunucuya iki sorgu gider.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<OdaRackRes>>> RackGetirAsync()
    {
        // The first query pulls only the fields the rack needs from open stays; the guest name is
        // null when the stay has no guest.
        var aktifKonaklamalar = await _context.Konaklamalar
            .Where(k => k.Durum == KonaklamaDurumu.Acik && !k.RowIsDeleted)
            .Select(k => new { k.OdaId, k.Id, k.GirisZamani, MisafirAdi = k.Misafir != null ? k.Misafir.Ad + " " + k.Misafir.Soyad : null })
            .ToListAsync();

        // The second query returns only active, non-deleted rooms, ordered by floor and then by
        // room number.
        var list = await _context.Odalar
            .Where(o => !o.RowIsDeleted && o.RowIsActive)
            .OrderBy(o => o.Kat).ThenBy(o => o.OdaNo)
            .Select(o => new OdaRackRes
            {
                OdaId = o.Id,
                OdaNo = o.OdaNo,
                Kat = o.Kat,
                OdaTipiAdi = o.OdaTipi != null ? o.OdaTipi.Ad : null,
                Durum = o.Durum
            })
            .ToListAsync();

        foreach (var oda in list)
        {
            // This is an in-memory linear search per room. If several open stays share a room, the
            // first one in the unordered list is used.
            var konaklama = aktifKonaklamalar.FirstOrDefault(k => k.OdaId == oda.OdaId);
            if (konaklama != null)
            {
                oda.KonaklamaId = konaklama.Id;
                oda.MisafirAdi = konaklama.MisafirAdi;
                oda.GirisZamani = konaklama.GirisZamani;
            }
        }

        // Rooms with no matching open stay keep null stay fields.
        return new MellanexResultDto<IEnumerable<OdaRackRes>> { Result = list };
    }

    /// <summary>Konaklama entity'ini UI'a dönüş (folyo hareketleriyle birlikte) için sorgu projeksiyonu.</summary>
    private static Expression<Func<Konaklama, KonaklamaRes>> Projeksiyon() => k => new KonaklamaRes
    {
        Id = k.Id,
        RezervasyonId = k.RezervasyonId,
        OdaId = k.OdaId,
        OdaNo = k.Oda != null ? k.Oda.OdaNo : null,
        MisafirId = k.MisafirId,
        MisafirAdi = k.Misafir != null ? k.Misafir.Ad + " " + k.Misafir.Soyad : null,
        GirisZamani = k.GirisZamani,
        CikisZamani = k.CikisZamani,
        ToplamTutar = k.ToplamTutar,
        OdenenTutar = k.OdenenTutar,
        Durum = k.Durum,
        Notlar = k.Notlar,
        Hareketler = k.Hareketler
            .Where(h => !h.RowIsDeleted)
            .OrderBy(h => h.Tarih)
            .Select(h => new KonaklamaHareketRes
            {
                Id = h.Id,
                Tur = h.Tur,
                Aciklama = h.Aciklama,
                Tutar = h.Tutar,
                Tarih = h.Tarih
            })
            .ToList()
    };
}
