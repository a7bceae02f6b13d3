/*
 * Runs stock-count sessions over RestoranDbContext. A count is started; staff add per-item
 * quantity entries while it is Acik; someone finishes it into OnayBekliyor. A user holding the
 * "kapsam.sayim-farki" permission then closes it (Kapandi, handing summed per-item totals to the
 * stock service), cancels it (Iptal), or sends it back to Acik with items to count or recount.
 * Each state change is followed by a "SayimGuncellendi" event, and most methods answer by
 * re-reading the whole session through SayimOturumuOkuyucu, with result visibility recomputed for
 * the current caller.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>Stok sayım oturumu — sayım sonucu yalnızca yetkili personele görünür.</summary>
public class StokSayimOturumServisi : IStokSayimOturumServisi
{
    private readonly RestoranDbContext _context;
    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IAktifCihazServisi _aktifCihazServisi;
    private readonly IYetkiServisi _yetkiServisi;
    private readonly IStokServisi _stokServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;
    /// <summary>
    /// Sends the approval-request, approved, missing-items and recount notifications; each is
    /// called only after the state change has been saved or handed to the stock service.
    /// </summary>
    private readonly SayimBildirimci _bildirimci;

    public StokSayimOturumServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi, IAktifCihazServisi aktifCihazServisi, IYetkiServisi yetkiServisi, IStokServisi stokServisi, IOlayYayinServisi olayYayinServisi, SayimBildirimci bildirimci)
    {
        _context = context;
        _aktifPersonelServisi = aktifPersonelServisi;
        _aktifCihazServisi = aktifCihazServisi;
        _yetkiServisi = yetkiServisi;
        _stokServisi = stokServisi;
        _olayYayinServisi = olayYayinServisi;
        _bildirimci = bildirimci;
    }

    public async Task<MellanexResultDto<SayimOturumuRes>> AcikGetirAsync()
    {
        // Among counts still open or awaiting approval, picks the one with the latest SayimTarihi;
        // having none is answered with NoContent rather than an error.
        StokSayimi? sayim = await _context.StokSayimlari.Where(w => !w.RowIsDeleted && (w.Durum == StokSayimDurumu.Acik || w.Durum == StokSayimDurumu.OnayBekliyor)).OrderByDescending(o => o.SayimTarihi).FirstOrDefaultAsync();
        if (sayim is null)
            return new MellanexResultDto<SayimOturumuRes>().Set(HttpStatusCode.NoContent);

        return await OturumuGetirAsync(sayim);
    }

    public async Task<MellanexResultDto<SayimOturumuRes>> GetirAsync(Guid sayimId)
    {
        // Soft-deleted counts are treated as not found; the response body is built by
        // OturumuGetirAsync, as for the other session actions.
        StokSayimi? sayim = await _context.StokSayimlari.FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return Hata(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        return await OturumuGetirAsync(sayim);
    }

    public async Task<MellanexResultDto<IEnumerable<SayimOturumOzetiRes>>> ListeleAsync()
    {
        // Returns at most the 200 newest counts. SayilanKalem counts distinct items while
        // GirisSayisi counts entries: three non-deleted entries over two items give 2 and 3.
        // BaslatanAdi is null when no staff member is linked.
        List<SayimOturumOzetiRes> sayimlar = await _context.StokSayimlari.Where(w => !w.RowIsDeleted).OrderByDescending(o => o.SayimTarihi).Take(200).Select(s => new SayimOturumOzetiRes
        {
            Id = s.Id,
            Ad = s.Ad,
            Durum = s.Durum,
            SayimTarihi = s.SayimTarihi,
            KapanisTarihi = s.KapanisTarihi,
            BaslatanAdi = s.Personel == null ? null : s.Personel.Ad + " " + s.Personel.Soyad,
            SayilanKalem = s.Girisler.Where(w => !w.RowIsDeleted).Select(g => g.StokKalemId).Distinct().Count(),
            GirisSayisi = s.Girisler.Count(w => !w.RowIsDeleted),
            TutarEtkisi = s.TutarEtkisi
        }).ToListAsync();

        return new MellanexResultDto<IEnumerable<SayimOturumOzetiRes>> { Result = sayimlar };
    }

    public async Task<MellanexResultDto<SayimOturumuRes>> BaslatAsync(SayimBaslatReq req)
    {
        // Starting requires an identified staff member, whose Id is stored as the starter.
        PersonelRes? personel = await _aktifPersonelServisi.GetirAsync();
        if (personel is null)
            return Hata(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // Şube başına en fazla bir açık sayım ekranı olur.
        bool acikVar = await _context.StokSayimlari.AnyAsync(w => !w.RowIsDeleted && (w.Durum == StokSayimDurumu.Acik || w.Durum == StokSayimDurumu.OnayBekliyor));
        // When another open or awaiting count exists, only a caller with the result permission
        // gets past this check and may start one more.
        if (acikVar && !await SonucYetkisiVarMiAsync())
            return Hata(HttpStatusCode.Conflict, "Bu şubede zaten açık bir sayım var.");

        // A missing date defaults to now; a given one goes through ToUniversalTime, which treats
        // an unspecified-kind value as local time. Name and description are trimmed, and a blank
        // description is stored as null.
        StokSayimi sayim = new()
        {
            PersonelId = personel.Id,
            Ad = req.Ad.Trim(),
            SayimTarihi = req.SayimTarihi?.ToUniversalTime() ?? DateTime.UtcNow,
            Durum = StokSayimDurumu.Acik,
            Aciklama = string.IsNullOrWhiteSpace(req.Aciklama) ? null : req.Aciklama.Trim()
        };

        await _context.StokSayimlari.AddAsync(sayim);
        // Saved before publishing, so the event and the re-read both see the new row.
        await _context.SaveChangesAsync();
        await YayinlaAsync(sayim);
        return await OturumuGetirAsync(sayim);
    }

    public async Task<MellanexResultDto<SayimOturumuRes>> GirisAsync(Guid sayimId, SayimGirisReq req)
    {
        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();

        if (personelId is null)
            return Hata(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        StokSayimi? sayim = await _context.StokSayimlari.FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return Hata(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        // Entries are accepted only while Acik; awaiting approval gets its own message, and every
        // other state gets the closed message.
        if (sayim.Durum == StokSayimDurumu.OnayBekliyor)
            return Hata(HttpStatusCode.Conflict, "Sayım bitirildi ve onay bekliyor; yeni giriş yapılamaz.");

        if (sayim.Durum != StokSayimDurumu.Acik)
            return Hata(HttpStatusCode.Conflict, "Sayım kapanmış; yeni giriş yapılamaz.");

        // The item must exist and not be soft-deleted; its active flag is not checked here, unlike
        // in SayilmayanlarAsync.
        if (!await _context.StokKalemleri.AnyAsync(w => w.Id == req.StokKalemId && !w.RowIsDeleted))
            return Hata(HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");

        // In Degistir mode, earlier entries for this item in this count are marked for removal,
        // and the single SaveChangesAsync below writes both the removal and the new entry. In any
        // other mode the new quantity sits alongside the old ones and ToplamlariOkuAsync sums
        // them: entries of 4 then 6 total 10, instead of 6.
        if (req.Kip == SayimGirisKipi.Degistir)
            await OncekiGirisleriSilAsync(sayimId, req.StokKalemId);

        // Each entry records the staff member and the device Id read from the active device
        // service at the moment of entry.
        await _context.StokSayimGirisleri.AddAsync(new StokSayimGirisi
        {
            StokSayimiId = sayimId,
            StokKalemId = req.StokKalemId,
            PersonelId = personelId.Value,
            CihazId = await _aktifCihazServisi.CihazIdGetirAsync(),
            Miktar = req.Miktar
        });
        await _context.SaveChangesAsync();
        await YayinlaAsync(sayim);
        return await OturumuGetirAsync(sayim);
    }

    public async Task<MellanexResultDto<SayimRaporuRes>> RaporAsync(Guid sayimId)
    {
        // Permission is checked before the count is loaded, so an unauthorised caller gets
        // Forbidden even for an unknown Id.
        if (!await SonucYetkisiVarMiAsync())
            return RaporHatasi(HttpStatusCode.Forbidden, "Sayım sonucunu görme ve sayımı kapatma yetkiniz yok.");

        // Personel is eagerly loaded for the report reader.
        StokSayimi? sayim = await _context.StokSayimlari.Include(i => i.Personel).FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return RaporHatasi(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        return new MellanexResultDto<SayimRaporuRes>
        {
            Result = await new SayimRaporuOkuyucu(_context).OkuAsync(sayim)
        };
    }

    public async Task<MellanexResultDto<SayimRaporuRes>> KapatAsync(Guid sayimId)
    {
        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();

        // Closing requires both an identified staff member, who is stored as the closer, and the
        // result permission.
        if (personelId is null || !await SonucYetkisiVarMiAsync())
            return RaporHatasi(HttpStatusCode.Forbidden, "Sayım sonucunu görme ve sayımı kapatma yetkiniz yok.");

        StokSayimi? sayim = await _context.StokSayimlari.FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return RaporHatasi(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        // Yalnızca sayım süren durumlar kapatılabilir.
        if (!SayimAkisSabitleri.SurenDurumlar.Contains(sayim.Durum))
            return RaporHatasi(HttpStatusCode.Conflict, "Sayım kapanmış; yeni giriş yapılamaz.");

        // Hiç satır yoksa sayım onaylanamaz.
        List<StokSayimSatiriReq> satirlar = await ToplamlariOkuAsync(sayimId);
        if (satirlar.Count == 0)
            return RaporHatasi(HttpStatusCode.Conflict, "Sayımda hiç giriş yok; kapatmak yerine iptal edin.");

        // State, closer and close time are set on the tracked entity before
        // SayimOturumunuUygulaAsync receives it together with the summed rows and the staff Id;
        // this method itself makes no SaveChangesAsync call.
        sayim.Durum = StokSayimDurumu.Kapandi;
        sayim.KapatanPersonelId = personelId;
        sayim.KapanisTarihi = DateTime.UtcNow;
        await _stokServisi.SayimOturumunuUygulaAsync(sayim, satirlar, personelId.Value);
        await YayinlaAsync(sayim);
        // After the count is applied, the approval notification goes out and the report is read
        // from the closed count.
        await _bildirimci.OnaylandiAsync(sayim);

        return new MellanexResultDto<SayimRaporuRes>
        {
            Result = await new SayimRaporuOkuyucu(_context).OkuAsync(sayim)
        };
    }

    public async Task<MellanexResultDto<SayimOturumuRes>> IptalEtAsync(Guid sayimId)
    {
        // Cancelling needs the permission but, unlike closing, has no requirement that entries
        // exist.
        if (!await SonucYetkisiVarMiAsync())
            return Hata(HttpStatusCode.Forbidden, "Sayım sonucunu görme ve sayımı kapatma yetkiniz yok.");

        StokSayimi? sayim = await _context.StokSayimlari.FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return Hata(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        if (!SayimAkisSabitleri.SurenDurumlar.Contains(sayim.Durum))
            return Hata(HttpStatusCode.Conflict, "Sayım kapanmış; yeni giriş yapılamaz.");

        // Entries are left in place; only the state, close time and canceller change.
        sayim.Durum = StokSayimDurumu.Iptal;
        sayim.KapanisTarihi = DateTime.UtcNow;
        sayim.KapatanPersonelId = await _aktifPersonelServisi.IdGetirAsync();

        await _context.SaveChangesAsync();
        await YayinlaAsync(sayim);
        return await OturumuGetirAsync(sayim);
    }

    // Personel sayımı bitirir; artık dokunmaz, onay beklenir. Reçeteye dokunulmaz.
    public async Task<MellanexResultDto<SayimOturumuRes>> BitirAsync(Guid sayimId)
    {
        // Any identified staff member can finish a count; no result permission is checked.
        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return Hata(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        StokSayimi? sayim = await _context.StokSayimlari.FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return Hata(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        if (sayim.Durum != StokSayimDurumu.Acik)
            return Hata(HttpStatusCode.Conflict, "Sayım kapanmış; yeni giriş yapılamaz.");

        // Finishing needs at least one non-deleted entry; an empty count has to be cancelled
        // instead.
        if (!await _context.StokSayimGirisleri.AnyAsync(w => w.StokSayimiId == sayimId && !w.RowIsDeleted))
            return Hata(HttpStatusCode.Conflict, "Sayımda hiç giriş yok; kapatmak yerine iptal edin.");

        // BitirenPersonelId and BitisTarihi are cleared again when EksikleriGonderAsync or
        // TekrarSaydirAsync reopen the count.
        sayim.Durum = StokSayimDurumu.OnayBekliyor;
        sayim.BitirenPersonelId = personelId;
        sayim.BitisTarihi = DateTime.UtcNow;

        await _context.SaveChangesAsync();
        await YayinlaAsync(sayim);
        await _bildirimci.OnayIsteAsync(sayim);
        return await OturumuGetirAsync(sayim);
    }

    // Admin eksik görünenleri işaretler; sayım tekrar sayımda açılır, bitirene bildirim gider.
    public async Task<MellanexResultDto<SayimOturumuRes>> EksikleriGonderAsync(Guid sayimId, SayimEksikReq req)
    {
        if (!await SonucYetkisiVarMiAsync())
            return Hata(HttpStatusCode.Forbidden, "Sayım sonucunu görme ve sayımı kapatma yetkiniz yok.");

        StokSayimi? sayim = await _context.StokSayimlari.FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return Hata(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        if (!SayimAkisSabitleri.SurenDurumlar.Contains(sayim.Durum))
            return Hata(HttpStatusCode.Conflict, "Sayım kapanmış; yeni giriş yapılamaz.");

        // Seçim boşsa hiç sayılmayan kalemlerin tamamı eksik sayılır.
        List<Guid> eksikler = await SayilmayanlarAsync(sayimId, req.StokKalemIdleri);
        // An empty result means every candidate item already has an entry, so there is nothing to
        // send back.
        if (eksikler.Count == 0)
            return Hata(HttpStatusCode.Conflict, "Sayılmamış kalem yok; sayımı onaylayabilirsiniz.");

        // The list replaces any previous EksikKalemIdleri, whereas TekrarSaydirAsync unions with
        // it. The count returns to Acik and its finish data is cleared, so it must be finished
        // again before approval.
        sayim.EksikKalemIdleri = eksikler;
        sayim.Durum = StokSayimDurumu.Acik;
        sayim.BitirenPersonelId = null;
        sayim.BitisTarihi = null;

        await _context.SaveChangesAsync();
        await YayinlaAsync(sayim);
        await _bildirimci.EksikleriBildirAsync(sayim, eksikler.Count);
        return await OturumuGetirAsync(sayim);
    }

    // Listelenen kalemlerin sayacak kayıtlarını siler; onlar yeniden sayılır.
    public async Task<MellanexResultDto<SayimOturumuRes>> TekrarSaydirAsync(Guid sayimId, SayimEksikReq req)
    {
        if (!await SonucYetkisiVarMiAsync())
            return Hata(HttpStatusCode.Forbidden, "Sayım sonucunu görme ve sayımı kapatma yetkiniz yok.");

        // An empty selection is rejected here, whereas in EksikleriGonderAsync it means all
        // uncounted items.
        if (req.StokKalemIdleri.Count == 0)
            return Hata(HttpStatusCode.BadRequest, "Tekrar sayılacak kalem seçin.");

        StokSayimi? sayim = await _context.StokSayimlari.FirstOrDefaultAsync(w => w.Id == sayimId && !w.RowIsDeleted);
        if (sayim is null)
            return Hata(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        if (!SayimAkisSabitleri.SurenDurumlar.Contains(sayim.Durum))
            return Hata(HttpStatusCode.Conflict, "Sayım kapanmış; yeni giriş yapılamaz.");

        // Duplicate Ids are removed so the notified count matches distinct items. Every entry of a
        // selected item is removed: selecting A twice, with three entries for A, deletes all three
        // and reports 1 item.
        List<Guid> secilenler = req.StokKalemIdleri.Distinct().ToList();
        List<StokSayimGirisi> girisler = await _context.StokSayimGirisleri.Where(w => w.StokSayimiId == sayimId && !w.RowIsDeleted && secilenler.Contains(w.StokKalemId)).ToListAsync();
        _context.StokSayimGirisleri.RemoveRange(girisler);

        // Eksik listesini korunur; sayım listelenenler sayılmadan bitmeyecektir.
        sayim.EksikKalemIdleri = sayim.EksikKalemIdleri.Union(secilenler).ToList();
        sayim.Durum = StokSayimDurumu.Acik;
        sayim.BitirenPersonelId = null;
        sayim.BitisTarihi = null;

        await _context.SaveChangesAsync();
        await YayinlaAsync(sayim);
        // The people to notify are taken, distinct, from the entries loaded before removal.
        await _bildirimci.TekrarSaydirAsync(sayim, secilenler.Count, girisler.Select(g => g.PersonelId).Distinct());
        return await OturumuGetirAsync(sayim);
    }

    /// <summary>
    /// Candidates are non-deleted, active items, limited to the selection when it is non-empty; any
    /// item with at least one non-deleted entry in this count is dropped. With active A, B and C
    /// and entries only for A, an empty selection gives B and C; a selection of C and an inactive X
    /// gives only C.
    /// </summary>
    private async Task<List<Guid>> SayilmayanlarAsync(Guid sayimId, List<Guid> secilenler)
    {
        List<Guid> sayilanlar = await _context.StokSayimGirisleri.Where(w => w.StokSayimiId == sayimId && !w.RowIsDeleted).Select(s => s.StokKalemId).Distinct().ToListAsync();
        return (await _context.StokKalemleri.Where(w => !w.RowIsDeleted && w.RowIsActive && (secilenler.Count == 0 || secilenler.Contains(w.Id))).Select(s => s.Id).ToListAsync()).Except(sayilanlar).ToList();
    }

    private Task<List<StokSayimSatiriReq>> ToplamlariOkuAsync(Guid sayimId)
    {
        // Produces one row per item, holding the sum of its non-deleted entries' Miktar; items
        // with no entries are absent, so zero rows means nothing was counted.
        return _context.StokSayimGirisleri.Where(w => w.StokSayimiId == sayimId && !w.RowIsDeleted).GroupBy(g => g.StokKalemId).Select(s => new StokSayimSatiriReq
        {
            StokKalemId = s.Key,
            SayilanMiktar = s.Sum(t => t.Miktar)
        }).ToListAsync();
    }

    private async Task OncekiGirisleriSilAsync(Guid sayimId, Guid stokKalemId)
    {
        // Only loads the entries and marks them for removal; the caller's SaveChangesAsync writes
        // the change.
        List<StokSayimGirisi> oncekiler = await _context.StokSayimGirisleri.Where(w => w.StokSayimiId == sayimId && w.StokKalemId == stokKalemId && !w.RowIsDeleted).ToListAsync();
        _context.StokSayimGirisleri.RemoveRange(oncekiler);
    }

    private async Task<bool> SonucYetkisiVarMiAsync()
    {
        PersonelRes? personel = await _aktifPersonelServisi.GetirAsync();
        // Requires both a resolved staff member and the role permission "kapsam.sayim-farki"; a
        // missing staff member yields false rather than an error.
        return personel is not null && await _yetkiServisi.PersonelYetkiliMiAsync(personel.Rol, personel.RolTanimiId, "kapsam.sayim-farki");
    }

    private async Task<MellanexResultDto<SayimOturumuRes>> OturumuGetirAsync(StokSayimi sayim)
    {
        // Re-reads the session by Id instead of mapping the passed entity, so the response
        // reflects stored data; SonucGorunurMu is then set for the current caller.
        SayimOturumuRes? oturum = await new SayimOturumuOkuyucu(_context).OkuAsync(sayim.Id);
        if (oturum is null)
            return Hata(HttpStatusCode.NotFound, "Sayım bulunamadı.");

        oturum.SonucGorunurMu = await SonucYetkisiVarMiAsync();
        return new MellanexResultDto<SayimOturumuRes> { Result = oturum };
    }

    private Task YayinlaAsync(StokSayimi sayim)
    {
        // Publishes on the Stok channel, keyed by entity name and Id, with only the Id and current
        // Durum as payload.
        return _olayYayinServisi.YayinlaAsync(OlayKanal.Stok, nameof(StokSayimi), sayim.Id, "SayimGuncellendi", new { sayim.Id, sayim.Durum });
    }

    private static MellanexResultDto<SayimOturumuRes> Hata(HttpStatusCode kod, string mesaj)
    {
        // Kept separate from RaporHatasi only because the result type differs; Set fills the
        // status code and message.
        return new MellanexResultDto<SayimOturumuRes>().Set(kod, mesaj);
    }

    private static MellanexResultDto<SayimRaporuRes> RaporHatasi(HttpStatusCode kod, string mesaj)
    {
        return new MellanexResultDto<SayimRaporuRes>().Set(kod, mesaj);
    }
}
