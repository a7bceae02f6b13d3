/*
 * Keeps stock transfers between branches and depots: it lists and reads them, sends them, receives
 * them and cancels them. Sending takes stock out of the source depot's items and stores a transfer
 * in the Yolda state with its lines. Receiving adds the delivered amounts to matching items in the
 * target depot, and cancelling puts the sent amounts back on the source items. Each stock change
 * goes through HareketIsle inside a database transaction. An event is published after commit, and
 * the result is re-read through GetirAsync with the shared DtoSecimi projection. The branch of the
 * current personnel, taken from _aktifPersonelServisi, limits what each write method may touch.
 */
#nullable disable

using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public partial class StokTransferServisi : IStokTransferServisi
{
    public StokTransferServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi, IOlayYayinServisi olayYayinServisi)
    {
        _context = context;
        _aktifPersonelServisi = aktifPersonelServisi;
        _olayYayinServisi = olayYayinServisi;
    }

    /// <summary>
    /// gelenler picks incoming transfers (HedefSubeId is the caller's branch) when true and
    /// outgoing ones (SubeId is the caller's branch) when false; durum, when given, narrows the
    /// result further, and rows come newest-sent first.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<StokTransferRes>>> ListeleAsync(StokTransferDurumu? durum, bool gelenler)
    {
        var sonuc = new MellanexResultDto<IEnumerable<StokTransferRes>>();

        var personel = await _aktifPersonelServisi.GetirAsync();

        if (personel == null)
        {
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        // IgnoreQueryFilters turns off the context's global filters, so soft-deleted rows are
        // excluded by hand with RowIsDeleted here and in the other queries.
        var sorgu = _context.StokTransferleri
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted);

        sorgu = gelenler
            ? sorgu.Where(w => w.HedefSubeId == personel.SubeId)
            : sorgu.Where(w => w.SubeId == personel.SubeId);

        if (durum.HasValue)
        {
            sorgu = sorgu.Where(w => w.Durum == durum.Value);
        }

        List<StokTransferRes> liste = await sorgu
            .OrderByDescending(o => o.GonderimTarihi)
            .Select(DtoSecimi())
            .ToListAsync();

        sonuc.Result = liste;

        // An empty list is still set as Result, but the status becomes NoContent instead of the
        // default.
        if (liste.Count == 0)
        {
            sonuc.Set(HttpStatusCode.NoContent);
        }

        return sonuc;
    }

    /// <summary>
    /// Checks no personnel, so any transfer id can be read; the write methods call it last to
    /// return the saved state in the same shape as the list.
    /// </summary>
    public async Task<MellanexResultDto<StokTransferRes>> GetirAsync(Guid id)
    {
        var sonuc = new MellanexResultDto<StokTransferRes>();

        StokTransferRes stokTransfer = await _context.StokTransferleri
            .IgnoreQueryFilters()
            .Where(w => w.Id == id && !w.RowIsDeleted)
            .Select(DtoSecimi())
            .FirstOrDefaultAsync();

        if (stokTransfer == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Stok transferi bulunamadı.");
        }

        sonuc.Result = stokTransfer;

        return sonuc;
    }

    public async Task<MellanexResultDto<StokTransferRes>> GonderAsync(StokTransferReq req)
    {
        var sonuc = new MellanexResultDto<StokTransferRes>();

        // Lines with zero or negative Miktar are dropped without error; for example quantities 5,
        // 0 and -2 leave one line, and only an all-dropped request gives BadRequest.
        var satirlar = req.Satirlar
            .Where(w => w.Miktar > 0)
            .ToList();

        if (satirlar.Count == 0)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "Transferde en az bir stok kalemi bulunmalıdır.");
        }

        PersonelRes personel = await _aktifPersonelServisi.GetirAsync();

        if (personel == null)
        {
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        // An empty HedefSubeId means the caller's own branch, which turns the request into a move
        // between depots of one branch.
        var hedefSubeId = req.HedefSubeId == Guid.Empty
            ? personel.SubeId
            : req.HedefSubeId;

        // Rejects the request only when both the branch and the depot stay the same; a same-branch
        // move between two different depots passes.
        if (hedefSubeId == personel.SubeId && req.KaynakDepoId == req.HedefDepoId)
        {
            return sonuc.Set(HttpStatusCode.BadRequest, "Hedef şube kaynak şube ile aynı olamaz.");
        }

        var hedefSubeVarMi = await _context.Subeler
            .IgnoreQueryFilters()
            .AnyAsync(w => w.Id == hedefSubeId && !w.RowIsDeleted);

        if (!hedefSubeVarMi)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Hedef şube bulunamadı.");
        }

        // Counts both depot ids in one query; with two distinct ids of which only one exists, the
        // count is 1, below the expected 2, so NotFound is returned.
        var depoSayisi = await _context.Depolar
            .IgnoreQueryFilters()
            .CountAsync(w =>
                (w.Id == req.KaynakDepoId || w.Id == req.HedefDepoId)
                && !w.RowIsDeleted);

        var beklenenDepoSayisi = req.KaynakDepoId == req.HedefDepoId ? 1 : 2;

        if (depoSayisi < beklenenDepoSayisi)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Depo bulunamadı.");
        }

        // The transfer is built before the loop so lines can be added to its collection; it joins
        // the context only after every line has been checked.
        var transfer = new StokTransfer
        {
            SubeId = personel.SubeId,
            HedefSubeId = hedefSubeId,
            KaynakDepoId = req.KaynakDepoId,
            HedefDepoId = req.HedefDepoId,
            GonderenPersonelId = personel.Id,
            Durum = StokTransferDurumu.Yolda,
            GonderimTarihi = DateTime.UtcNow,
            Aciklama = req.Aciklama
        };

        await using var islem = await _context.Database.BeginTransactionAsync();

        foreach (StokTransferSatiriReq satir in satirlar)
        {
            // The item must belong to the sender's branch and to the source depot, so an item id
            // from another depot is treated as not found.
            var kalem = await _context.StokKalemleri
                .IgnoreQueryFilters()
                .FirstOrDefaultAsync(w =>
                    w.Id == satir.StokKalemId
                    && w.SubeId == personel.SubeId
                    && w.DepoId == req.KaynakDepoId
                    && !w.RowIsDeleted);

            if (kalem == null)
            {
                return sonuc.Set(HttpStatusCode.NotFound, "Stok kalemi bulunamadı.");
            }

            // Example: MevcutMiktar 3 with a requested 5 returns Conflict and stops the send.
            if (kalem.MevcutMiktar < satir.Miktar)
            {
                return sonuc.Set(HttpStatusCode.Conflict, "Stok miktarı yetersiz.");
            }

            // The deduction changes the tracked item at once, but it reaches the database only at
            // the SaveChangesAsync below.
            HareketIsle(kalem, personel.Id, StokHareketTipi.Cikis, satir.Miktar, "Şube transferi ile gönderildi");

            transfer.Satirlar.Add(new StokTransferSatiri
            {
                StokKalemId = kalem.Id,
                Miktar = satir.Miktar
            });
        }

        await _context.StokTransferleri.AddAsync(transfer);
        await _context.SaveChangesAsync();
        // Commit comes after SaveChangesAsync so the transfer, its lines, the movements and the
        // new quantities are stored together.
        await islem.CommitAsync();

        // Publishing runs after commit, so if it throws, the stored transfer stays in place.
        await _olayYayinServisi.YayinlaAsync(
            OlayKanal.Tanim,
            "StokTransfer",
            transfer.Id,
            "StokTransferiGonderildi",
            new
            {
                TransferId = transfer.Id,
                transfer.SubeId,
                transfer.HedefSubeId,
                SatirSayisi = transfer.Satirlar.Count
            });

        return await GetirAsync(transfer.Id);
    }

    /// <summary>
    /// Only staff of the target branch may receive, and only while the transfer is still Yolda.
    /// </summary>
    public async Task<MellanexResultDto<StokTransferRes>> TeslimAlAsync(Guid id, StokTransferTeslimReq req)
    {
        var sonuc = new MellanexResultDto<StokTransferRes>();

        PersonelRes personel = await _aktifPersonelServisi.GetirAsync();

        if (personel == null)
        {
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        StokTransfer transfer = await TransferiBulAsync(id);

        if (transfer == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Stok transferi bulunamadı.");
        }

        if (transfer.Durum != StokTransferDurumu.Yolda)
        {
            return sonuc.Set(HttpStatusCode.Conflict, "Bu transfer zaten sonuçlanmış.");
        }

        if (transfer.HedefSubeId != personel.SubeId)
        {
            return sonuc.Set(HttpStatusCode.Forbidden, "Transferi yalnızca hedef şubedeki personel teslim alabilir.");
        }

        // Maps line id to received amount; a repeated SatirId in the request makes ToDictionary
        // throw.
        var istenenler = req.Satirlar.ToDictionary(k => k.SatirId, v => v.TeslimAlinanMiktar);

        await using var islem = await _context.Database.BeginTransactionAsync();

        foreach (StokTransferSatiri satir in transfer.Satirlar)
        {
            // A line missing from the request counts as fully received; for example, sent 10 and
            // omitted gives 10, while a request of 7 gives 7.
            var teslimMiktari = istenenler.TryGetValue(satir.Id, out var deger) ? deger : satir.Miktar;

            if (teslimMiktari < 0)
            {
                return sonuc.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
            }

            if (teslimMiktari > satir.Miktar)
            {
                return sonuc.Set(HttpStatusCode.BadRequest, "Teslim alınan miktar gönderilen miktarı aşamaz.");
            }

            satir.TeslimAlinanMiktar = teslimMiktari;

            // A zero amount is still stored on the line, but it adds no stock and writes no
            // movement.
            if (teslimMiktari <= 0)
            {
                continue;
            }

            // The target item is resolved one line at a time, so two lines with the same item name
            // land on the same target item.
            var hedefKalem = await HedefKalemiCozAsync(satir.StokKalemId, transfer.HedefSubeId, transfer.HedefDepoId);

            HareketIsle(hedefKalem, personel.Id, StokHareketTipi.Giris, teslimMiktari, "Şube transferi ile teslim alındı");
        }

        // The status and receiver are set only after every line has passed its checks.
        transfer.Durum = StokTransferDurumu.TeslimAlindi;
        transfer.TeslimAlanPersonelId = personel.Id;
        transfer.TeslimTarihi = DateTime.UtcNow;
        transfer.SonucNotu = req.SonucNotu;

        await _context.SaveChangesAsync();
        await islem.CommitAsync();

        await SonucYayinlaAsync(transfer);

        return await GetirAsync(transfer.Id);
    }

    /// <summary>
    /// Only the sending branch may cancel, and only while the transfer is Yolda; each line's full
    /// sent amount is added back to its source item.
    /// </summary>
    public async Task<MellanexResultDto<StokTransferRes>> IptalEtAsync(Guid id)
    {
        var sonuc = new MellanexResultDto<StokTransferRes>();

        PersonelRes personel = await _aktifPersonelServisi.GetirAsync();

        if (personel == null)
        {
            return sonuc.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }

        StokTransfer transfer = await TransferiBulAsync(id);

        if (transfer == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Stok transferi bulunamadı.");
        }

        if (transfer.Durum != StokTransferDurumu.Yolda)
        {
            return sonuc.Set(HttpStatusCode.Conflict, "Bu transfer zaten sonuçlanmış.");
        }

        if (transfer.SubeId != personel.SubeId)
        {
            return sonuc.Set(HttpStatusCode.Forbidden, "Transferi yalnızca gönderen şubedeki personel iptal edebilir.");
        }

        await using var islem = await _context.Database.BeginTransactionAsync();

        foreach (StokTransferSatiri satir in transfer.Satirlar)
        {
            // FirstAsync throws when the item is absent; this lookup does not filter RowIsDeleted,
            // so even a soft-deleted source item gets its stock back.
            var kalem = await _context.StokKalemleri
                .IgnoreQueryFilters()
                .FirstAsync(w => w.Id == satir.StokKalemId);

            HareketIsle(kalem, personel.Id, StokHareketTipi.Giris, satir.Miktar, "Şube transferi ile teslim alındı");
        }

        // TeslimTarihi also records the time of cancellation, while TeslimAlanPersonelId stays
        // null.
        transfer.Durum = StokTransferDurumu.Iptal;
        transfer.TeslimTarihi = DateTime.UtcNow;

        await _context.SaveChangesAsync();
        await islem.CommitAsync();

        await SonucYayinlaAsync(transfer);

        return await GetirAsync(transfer.Id);
    }

    /// <summary>
    /// Built as an expression tree so EF can turn it into SQL; branch and depot names come from
    /// correlated subqueries on _context, the target branch name and personnel names come from
    /// navigations, and soft-deleted lines are left out.
    /// </summary>
    private System.Linq.Expressions.Expression<Func<StokTransfer, StokTransferRes>> DtoSecimi() => t => new StokTransferRes
    {
        Id = t.Id, SubeId = t.SubeId, KaynakSubeAdi = _context.Subeler.Where(w => w.Id == t.SubeId).Select(s => s.Ad).FirstOrDefault(),
        HedefSubeId = t.HedefSubeId, HedefSubeAdi = t.HedefSube.Ad,
        KaynakDepoId = t.KaynakDepoId, KaynakDepoAdi = _context.Depolar.Where(w => w.Id == t.KaynakDepoId).Select(s => s.Ad).FirstOrDefault(),
        HedefDepoId = t.HedefDepoId, HedefDepoAdi = _context.Depolar.Where(w => w.Id == t.HedefDepoId).Select(s => s.Ad).FirstOrDefault(),
        GonderenAdi = t.GonderenPersonel.Ad + " " + t.GonderenPersonel.Soyad,
        TeslimAlanAdi = t.TeslimAlanPersonel != null ? t.TeslimAlanPersonel.Ad + " " + t.TeslimAlanPersonel.Soyad : null,
        Durum = t.Durum, GonderimTarihi = t.GonderimTarihi, TeslimTarihi = t.TeslimTarihi, Aciklama = t.Aciklama, SonucNotu = t.SonucNotu,
        Satirlar = t.Satirlar.Where(w => !w.RowIsDeleted).Select(s => new StokTransferSatiriRes
        {
            Id = s.Id, StokKalemId = s.StokKalemId, StokKalemAdi = s.StokKalem.Ad, Birim = s.StokKalem.Birim, Miktar = s.Miktar, TeslimAlinanMiktar = s.TeslimAlinanMiktar
        }).ToList()
    };

    /// <summary>
    /// Loads the transfer tracked and with its lines, so changes to status and TeslimAlinanMiktar
    /// are saved by the caller's SaveChangesAsync.
    /// </summary>
    private Task<StokTransfer> TransferiBulAsync(Guid id)
    {
        return _context.StokTransferleri
            .IgnoreQueryFilters()
            .Include(i => i.Satirlar)
            .Where(w => w.Id == id && !w.RowIsDeleted)
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Finds the item in the target branch and depot with the same Ad as the source item, and
    /// creates one when none exists.
    /// </summary>
    private async Task<StokKalem> HedefKalemiCozAsync(Guid kaynakKalemId, Guid hedefSubeId, Guid hedefDepoId)
    {
        var kaynak = await _context.StokKalemleri
            .IgnoreQueryFilters()
            .FirstAsync(w => w.Id == kaynakKalemId);

        var hedef = await _context.StokKalemleri
            .IgnoreQueryFilters()
            .FirstOrDefaultAsync(w =>
                w.SubeId == hedefSubeId
                && w.DepoId == hedefDepoId
                && w.Ad == kaynak.Ad
                && !w.RowIsDeleted);

        if (hedef != null)
        {
            return hedef;
        }

        // The new item copies the source's unit, pack size, critical level and last purchase price
        // and starts at 0, so the Giris that follows sets it to the received amount.
        hedef = new StokKalem
        {
            SubeId = hedefSubeId,
            DepoId = hedefDepoId,
            Ad = kaynak.Ad,
            Birim = kaynak.Birim,
            PaketIciAdet = kaynak.PaketIciAdet,
            MevcutMiktar = 0,
            KritikSeviye = kaynak.KritikSeviye,
            SonAlisFiyati = kaynak.SonAlisFiyati
        };

        // AddAsync only tracks the item; it is inserted together with everything else at the
        // caller's SaveChangesAsync.
        await _context.StokKalemleri.AddAsync(hedef);

        return hedef;
    }

    /// <summary>
    /// Writes a Transfer-sourced movement with before and after amounts, then updates the item; for
    /// example MevcutMiktar 12 with a Cikis of 5 gives carpan -1, sonraki 7, a movement of 12 to 7,
    /// and a new MevcutMiktar of 7.
    /// </summary>
    private void HareketIsle(StokKalem kalem, Guid personelId, StokHareketTipi tip, decimal miktar, string aciklama)
    {
        var carpan = tip == StokHareketTipi.Giris ? 1 : -1;
        var sonraki = kalem.MevcutMiktar + carpan * miktar;

        _context.StokHareketleri.Add(new StokHareket
        {
            SubeId = kalem.SubeId,
            DepoId = kalem.DepoId,
            StokKalemId = kalem.Id,
            PersonelId = personelId,
            HareketTipi = tip,
            Kaynak = StokHareketKaynak.Transfer,
            Miktar = miktar,
            BirimFiyat = kalem.SonAlisFiyati,
            OncekiMiktar = kalem.MevcutMiktar,
            SonrakiMiktar = sonraki,
            Aciklama = aciklama
        });

        kalem.MevcutMiktar = sonraki;
        // Versiyon goes up by one for every movement applied to the item.
        kalem.Versiyon++;
    }

    /// <summary>
    /// Shared by receiving and cancelling; Durum in the payload tells which outcome happened.
    /// </summary>
    private Task SonucYayinlaAsync(StokTransfer transfer)
    {
        return _olayYayinServisi.YayinlaAsync(
            OlayKanal.Tanim,
            "StokTransfer",
            transfer.Id,
            "StokTransferiSonuclandi",
            new
            {
                TransferId = transfer.Id,
                transfer.Durum,
                transfer.SubeId,
                transfer.HedefSubeId
            });
    }

    IAktifPersonelServisi _aktifPersonelServisi;
    /// <summary>
    /// One context serves all methods, so entities loaded in a call stay tracked until that call's
    /// SaveChangesAsync.
    /// </summary>
    RestoranDbContext _context;
    IOlayYayinServisi _olayYayinServisi;
}
