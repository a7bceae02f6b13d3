/*
 * Handles kitchen stock requests: it lists and reads them as projected DTOs, creates them from
 * validated lines, and settles pending ones by fulfilling, rejecting or cancelling them. Settling
 * loads the tracked request with its lines through TalebiBulAsync, requires the Bekliyor status,
 * changes fields and saves the shared context. Fulfilment first records a stock exit through the
 * stock service for each line with a positive fulfilled amount, then derives the request status
 * from the line totals. Every write publishes an event on the Stok channel and returns the request
 * re-read through GetirAsync, so responses include names joined from related entities.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Restoran.Persistence.Services;

// Mutfak stok talepleri — iş kuralları:
// • Karşıla — talep, personelin girdiği karşılanan miktarlarla tüketilir:
//   karşılanan her satır için stok çıkış hareketi yazılır ve talep
//   Onaylandı (tam karşılama) / KismiOnaylandi (kısmi) / Reddedildi (hiç karşılanmadı)
//   olarak işaretlenir.
// • Reddet — nedenle; stokta hiçbir değişiklik yoktur.
// • İptal — yalnız Beklemede.
// Karşıla/Reddet/İptal yalnız Beklemede durumundaki talepte çalışır.
public class StokTalepServisi : IStokTalepServisi
{
    /// <summary>
    /// Entities loaded through this context are tracked, so setting their properties and then
    /// calling SaveChangesAsync writes the changes.
    /// </summary>
    private readonly RestoranDbContext _context;
    /// <summary>
    /// Supplies the acting staff id; a null id makes creating, fulfilling and rejecting return
    /// Forbidden.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    /// <summary>
    /// Used only by CikislariIsleAsync to record stock exit movements.
    /// </summary>
    private readonly IStokServisi _stokServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;

    public StokTalepServisi(RestoranDbContext context,
        IAktifPersonelServisi aktifPersonelServisi,
        IStokServisi stokServisi,
        IOlayYayinServisi olayYayinServisi)
    {
        _context = context;
        _aktifPersonelServisi = aktifPersonelServisi;
        _stokServisi = stokServisi;
        _olayYayinServisi = olayYayinServisi;
    }

    /// <summary>
    /// Soft-deleted requests are skipped and a null durum returns every status, newest request date
    /// first; an empty list is still returned as the result but with status NoContent.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<StokTalebiRes>>> ListeleAsync(StokTalepDurumu? durum)
    {
        var sorgu = _context.StokTalepleri.AsQueryable().Where(w => !w.RowIsDeleted);
        if (durum.HasValue)
            sorgu = sorgu.Where(w => w.Durum == durum.Value);

        // DtoSecimi is an expression, so the projection runs inside the database query and related
        // names come from joins rather than from loaded entities.
        var liste = await sorgu
            .OrderByDescending(o => o.TalepTarihi)
            .Select(DtoSecimi())
            .ToListAsync();

        var sonuc = new MellanexResultDto<IEnumerable<StokTalebiRes>>
        {
            Result = liste
        };
        if (liste.Count == 0)
            sonuc.Set(HttpStatusCode.NoContent);
        return sonuc;
    }

    /// <summary>
    /// Every write ends by calling this, so its result reflects the saved state; a missing or
    /// soft-deleted id gives NotFound.
    /// </summary>
    public async Task<MellanexResultDto<StokTalebiRes>> GetirAsync(Guid id)
    {
        var sonuc = new MellanexResultDto<StokTalebiRes>();
        var kayit = await _context.StokTalepleri
            .Where(w => w.Id == id && !w.RowIsDeleted)
            .Select(DtoSecimi())
            .FirstOrDefaultAsync();
        if (kayit is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Stok talebi bulunamadı.");
        sonuc.Result = kayit;
        return sonuc;
    }

    public async Task<MellanexResultDto<StokTalebiRes>> OlusturAsync(StokTalebiReq req)
    {
        var sonuc = new MellanexResultDto<StokTalebiRes>();

        // Lines with a zero or negative requested amount are dropped rather than rejected; lines
        // of 2, 0 and -1 keep only the first.
        var satirlar = req.Satirlar.Where(w => w.IstenenMiktar > 0).ToList();
        if (satirlar.Count == 0)
            return sonuc.Set(HttpStatusCode.BadRequest, "Talepte en az bir stok kalemi bulunmalıdır.");

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // Distinct ids make repeated items count once, so the count check fails only when an item
        // is missing or soft-deleted: ids A, A, B give 2 distinct ids, and if only A exists, 1 ≠ 2
        // returns NotFound.
        var kalemIdleri = satirlar.Select(s => s.StokKalemId).Distinct().ToList();
        var bulunan = await _context.StokKalemleri
            .Where(w => kalemIdleri.Contains(w.Id) && !w.RowIsDeleted)
            .Select(s => s.Id)
            .ToListAsync();
        if (bulunan.Count != kalemIdleri.Count)
            return sonuc.Set(HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");

        // New requests start as Bekliyor with a UTC time, and their lines carry only requested
        // amounts, leaving KarsilananMiktar at its default until fulfilment.
        var talep = new StokTalebi
        {
            KdsIstasyonId = req.KdsIstasyonId,
            TalepEdenPersonelId = personelId.Value,
            Durum = StokTalepDurumu.Bekliyor,
            TalepTarihi = DateTime.UtcNow,
            Aciklama = req.Aciklama,
            Satirlar = satirlar.Select(s => new StokTalepSatiri
            {
                StokKalemId = s.StokKalemId,
                IstenenMiktar = s.IstenenMiktar,
                Not = s.Not
            }).ToList()
        };
        await _context.StokTalepleri.AddAsync(talep);
        // The request is stored before the event is published and before it is re-read, so both
        // refer to the saved row.
        await _context.SaveChangesAsync();

        await _olayYayinServisi.YayinlaAsync(OlayKanal.Stok, "StokTalebi", talep.Id,
            "StokTalebiOlustu",
            new { talep.Id, talep.KdsIstasyonId, Satirlar = talep.Satirlar.Count });

        return await GetirAsync(talep.Id);
    }

    /// <summary>
    /// Order matters: the status check, then line validation, then stock exits, and only after
    /// every exit succeeds are the status, staff, date and note set and saved.
    /// </summary>
    public async Task<MellanexResultDto<StokTalebiRes>> KarsilaAsync(Guid id, StokTalepKarsilaReq req)
    {
        var sonuc = new MellanexResultDto<StokTalebiRes>();

        var talep = await TalebiBulAsync(id);
        if (talep is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Stok talebi bulunamadı.");
        if (talep.Durum != StokTalepDurumu.Bekliyor)
            return sonuc.Set(HttpStatusCode.Conflict, "Bu talep zaten sonuçlanmış.");

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // A repeated SatirId makes ToDictionary throw; entries whose SatirId matches no line of
        // this request are never looked up by the loop below.
        var gelen = req.Satirlar.ToDictionary(k => k.SatirId, v => v.KarsilananMiktar);

        foreach (var satir in talep.Satirlar)
        {
            // A line with no entry is treated as fully met: a line requesting 4 with no entry gets
            // 4, while an explicit 0 means nothing is supplied.
            var miktar = gelen.TryGetValue(satir.Id, out var g) ? g : satir.IstenenMiktar;
            // The first invalid line ends the call before any stock movement or save in this
            // method.
            if (miktar < 0)
                return sonuc.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
            if (miktar > satir.IstenenMiktar)
                return sonuc.Set(HttpStatusCode.BadRequest, "Karşılanan miktar istenen miktarı aşamaz.");
            satir.KarsilananMiktar = miktar;
        }

        // On a failed movement the status stays Bekliyor, no SaveChangesAsync runs here, and the
        // stock service's message is returned as Conflict.
        var cikislariSonuc = await CikislariIsleAsync(talep);
        if (cikislariSonuc != null)
            return sonuc.Set(HttpStatusCode.Conflict, cikislariSonuc);

        // The status is computed from the KarsilananMiktar values set in the loop above.
        talep.Durum = TalepDurumuCoz(talep);
        talep.KarsilayanPersonelId = personelId;
        talep.SonuclanmaTarihi = DateTime.UtcNow;
        talep.SonucNotu = req.SonucNotu;
        await _context.SaveChangesAsync();

        await SonucYayinlaAsync(talep);
        return await GetirAsync(talep.Id);
    }

    public async Task<MellanexResultDto<StokTalebiRes>> ReddetAsync(Guid id, StokTalepReddetReq req)
    {
        var sonuc = new MellanexResultDto<StokTalebiRes>();
        // A blank reason is rejected before the request is loaded; rejection writes no stock
        // movement.
        if (string.IsNullOrWhiteSpace(req.SonucNotu))
            return sonuc.Set(HttpStatusCode.BadRequest, "Reddetme nedeni zorunludur.");

        var talep = await TalebiBulAsync(id);
        if (talep is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Stok talebi bulunamadı.");
        if (talep.Durum != StokTalepDurumu.Bekliyor)
            return sonuc.Set(HttpStatusCode.Conflict, "Bu talep zaten sonuçlanmış.");

        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        talep.Durum = StokTalepDurumu.Reddedildi;
        talep.KarsilayanPersonelId = personelId;
        talep.SonuclanmaTarihi = DateTime.UtcNow;
        talep.SonucNotu = req.SonucNotu;
        await _context.SaveChangesAsync();

        await SonucYayinlaAsync(talep);
        return await GetirAsync(talep.Id);
    }

    public async Task<MellanexResultDto<StokTalebiRes>> IptalEtAsync(Guid id)
    {
        var sonuc = new MellanexResultDto<StokTalebiRes>();

        var talep = await TalebiBulAsync(id);
        if (talep is null)
            return sonuc.Set(HttpStatusCode.NotFound, "Stok talebi bulunamadı.");
        if (talep.Durum != StokTalepDurumu.Bekliyor)
            return sonuc.Set(HttpStatusCode.Conflict, "Bu talep zaten sonuçlanmış.");

        // Cancelling records only the date, with no acting staff id or note.
        talep.Durum = StokTalepDurumu.Iptal;
        talep.SonuclanmaTarihi = DateTime.UtcNow;
        await _context.SaveChangesAsync();

        await SonucYayinlaAsync(talep);
        return await GetirAsync(talep.Id);
    }

    /// <summary>
    /// Lines are included because fulfilment iterates and updates them, and TalepDurumuCoz reads
    /// them from the same tracked entity.
    /// </summary>
    private Task<StokTalebi?> TalebiBulAsync(Guid id)
        => _context.StokTalepleri
            .Include(i => i.Satirlar)
            .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

    /// <summary>
    /// Karşılanan her satır için stok çıkışı oluşturur. <c>null</c> dönerse tüm hareketler tamam.
    /// Bir hareket başarısız olursa onun mesajı ile durur.
    /// </summary>
    private async Task<string?> CikislariIsleAsync(StokTalebi talep)
    {
        // Zero amounts are skipped, so a request that is not met at all creates no movements.
        var cikislar = talep.Satirlar.Where(w => w.KarsilananMiktar > 0);
        foreach (var satir in cikislar)
        {
            var hareket = await _stokServisi.HareketOlusturAsync(new StokHareketReq
            {
                StokKalemId = satir.StokKalemId,
                HareketTipi = StokHareketTipi.Cikis,
                Miktar = satir.KarsilananMiktar,
                Aciklama = "Mutfak stok talebi karşılandı"
            });
            // The loop stops at the first failure, and a fixed message is used when the service
            // gives none.
            if (!hareket.IsSuccess)
                return hareket.Msg ?? "Stok miktarı yetersiz.";
        }
        return null;
    }

    /// <summary>Satır bazlı karşılamadan talep düzeyi durumu türetir (tam/kısmi).</summary>
    private static StokTalepDurumu TalepDurumuCoz(StokTalebi talep)
    {
        // Example: requested 5 and 3, fulfilled 5 and 0, is not fully met and not all zero, so it
        // is partial; fulfilled 5 and 3 gives Karsilandi, and 0 and 0 gives Reddedildi. A request
        // with no lines counts as fully met because All is true on an empty set.
        var tamamiKarsilandiMi = talep.Satirlar.All(w => w.KarsilananMiktar >= w.IstenenMiktar);
        if (tamamiKarsilandiMi)
            return StokTalepDurumu.Karsilandi;

        var hicKarsilanmadiMi = talep.Satirlar.All(w => w.KarsilananMiktar <= 0);
        return hicKarsilanmadiMi ? StokTalepDurumu.Reddedildi : StokTalepDurumu.KismenKarsilandi;
    }

    /// <summary>
    /// The event payload carries the resulting Durum, so listeners can tell fulfilment, rejection
    /// and cancellation apart.
    /// </summary>
    private Task SonucYayinlaAsync(StokTalebi talep)
        => _olayYayinServisi.YayinlaAsync(OlayKanal.Stok, "StokTalebi", talep.Id,
            "StokTalebiSonuclandi",
            new { talep.Id, talep.Durum, talep.KdsIstasyonId });

    /// <summary>
    /// Missing navigations yield null names, Birim Adet and MevcutMiktar 0; soft-deleted lines are
    /// left out, and MevcutMiktar is the item's stock at read time, not at request time.
    /// </summary>
    private static Expression<Func<StokTalebi, StokTalebiRes>> DtoSecimi() => talep => new StokTalebiRes
    {
        Id = talep.Id,
        KdsIstasyonId = talep.KdsIstasyonId,
        KdsIstasyonAdi = talep.KdsIstasyon != null ? talep.KdsIstasyon.Ad : null,
        TalepEdenPersonelId = talep.TalepEdenPersonelId,
        TalepEdenAdi = talep.TalepEdenPersonel != null
            ? talep.TalepEdenPersonel.Ad + " " + talep.TalepEdenPersonel.Soyad : null,
        KarsilayanAdi = talep.KarsilayanPersonel != null
            ? talep.KarsilayanPersonel.Ad + " " + talep.KarsilayanPersonel.Soyad : null,
        Durum = talep.Durum,
        TalepTarihi = talep.TalepTarihi,
        SonuclanmaTarihi = talep.SonuclanmaTarihi,
        Aciklama = talep.Aciklama,
        SonucNotu = talep.SonucNotu,
        Satirlar = talep.Satirlar.Where(w => !w.RowIsDeleted).Select(s => new StokTalepSatiriRes
        {
            Id = s.Id,
            StokKalemId = s.StokKalemId,
            StokKalemAdi = s.StokKalem != null ? s.StokKalem.Ad : null,
            Birim = s.StokKalem != null ? s.StokKalem.Birim : StokBirim.Adet,
            IstenenMiktar = s.IstenenMiktar,
            KarsilananMiktar = s.KarsilananMiktar,
            MevcutMiktar = s.StokKalem != null ? s.StokKalem.MevcutMiktar : 0,
            Not = s.Not
        }).ToList()
    };
}
