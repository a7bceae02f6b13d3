/*
 * Ends open checks (adisyon) in three ways: cancelling one with kitchen-queue removal and stock
 * returns, closing a zero-total check that holds complimentary items, and reversing a payment,
 * which reopens a paid check. Each public operation validates state, changes statuses and bumps
 * Versiyon, updates table links through MasaBaglantilariniGuncelleAsync, commits, publishes an
 * event and returns the reloaded record from GetByIdAsync. Post-payment side effects (cash drawer,
 * receipt, courier delivery, e-invoice) run on a background task in a fresh DI scope. A static
 * timestamp map throttles repeated automatic payment receipts per check.
 */
using System.Net;
using System.Collections.Concurrent;
using System.Linq;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    public async Task<MellanexResultDto<AdisyonRes>> IptalEtAsync(Guid adisyonId, KalemDurumDegistirReq req)
    {
        var status = new MellanexResultDto<AdisyonRes>();
        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon is null)
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        // Any non-deleted payment blocks cancellation, so this path never has to reverse payments.
        if (await _context.Odemeler.AnyAsync(w => w.AdisyonId == adisyonId && !w.RowIsDeleted))
            return status.Set(HttpStatusCode.Conflict, "Ödeme alınmış adisyon iptal edilemez.");

        var kalemler = await KalemEntityleriniGetirAsync(adisyonId);
        var iadeEdilecekler = new List<Guid>();
        // Stock return is decided before anything changes. It covers Aktif or Ikram items already
        // sent to the kitchen whose production has not started.
        foreach (var kalem in kalemler.Where(w => (w.Durum == KalemDurum.Aktif || w.Durum == KalemDurum.Ikram) && w.MutfagaGonderildi))
        {
            if (!await _kdsServisi.UretimeBaslandiMiAsync(kalem.Id))
                iadeEdilecekler.Add(kalem.Id);
        }

        // The transaction wraps both the saved status changes and the later queue and stock calls.
        // An exception before islem.CommitAsync leaves it uncommitted at disposal, so EF Core
        // rolls the saved changes back.
        await using var islem = await _context.Database.BeginTransactionAsync();
        // Only Aktif items become Iptal. Ikram items keep their status.
        foreach (var kalem in kalemler.Where(w => w.Durum == KalemDurum.Aktif))
        {
            kalem.Durum = KalemDurum.Iptal;
            kalem.IptalIkramNedeni = req.Neden;
            kalem.Versiyon++;
        }
        adisyon.Durum = AdisyonDurum.Iptal;
        adisyon.KapanisTarihi = DateTime.UtcNow;
        adisyon.Versiyon++;
        // Totals are recomputed from the loaded items after their status changes above.
        ToplamlariYaz(adisyon, AdisyonToplamHesaplayici.Hesapla(kalemler, 0));
        await MasaBaglantilariniGuncelleAsync(adisyon.Id, false);
        await CommitAsync();

        // Every loaded item is taken off the kitchen queue, whatever its status.
        foreach (var kalem in kalemler)
            await _kdsServisi.KuyruktanCikarAsync(kalem.Id);
        foreach (var kalemId in iadeEdilecekler)
        {
            await _stokServisi.ReceteIadesiUygulaAsync(kalemId);
            await _stokServisi.PerakendeStokGirisUygulaAsync(kalemId);
        }
        await islem.CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonIptalEdildi");
        return await GetByIdAsync(adisyon.Id);
    }

    public async Task<MellanexResultDto<AdisyonRes>> KapatAsync(Guid adisyonId)
    {
        var status = new MellanexResultDto<AdisyonRes>();
        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon is null)
            return status.Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        // A nonzero total must be settled through payment. For example, a check whose only items
        // are complimentary sums to 0 and closes here.
        if (adisyon.GenelToplam != 0)
            return status.Set(HttpStatusCode.Conflict, "Toplamı sıfır olmayan adisyon ödeme ile kapatılır.");
        // A zero-total check with no Ikram item, such as an empty one, is sent to cancellation
        // instead.
        if (!await _context.AdisyonKalemleri.AnyAsync(w => w.AdisyonId == adisyonId && w.Durum == KalemDurum.Ikram && !w.RowIsDeleted))
            return status.Set(HttpStatusCode.Conflict, "İkram kalemi olmayan adisyon iptal ile kapatılır.");
        // Marked Odendi even though no payment row exists.
        adisyon.Durum = AdisyonDurum.Odendi;
        adisyon.KapanisTarihi = DateTime.UtcNow;
        adisyon.Versiyon++;
        await MasaBaglantilariniGuncelleAsync(adisyon.Id, false);
        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonKapandi");
        return await GetByIdAsync(adisyon.Id);
    }

    public async Task<MellanexResultDto<AdisyonRes>> OdemeIptalEtAsync(Guid odemeId, KalemDurumDegistirReq req)
    {
        var status = new MellanexResultDto<AdisyonRes>();
        var odeme = await _context.Odemeler.FirstOrDefaultAsync(w => w.Id == odemeId && !w.RowIsDeleted);
        if (odeme is null)
            return status.Set(HttpStatusCode.NotFound, "Ödeme kaydı bulunamadı.");
        // Unlike the other operations, the check is loaded whatever its status, so payments on
        // closed checks can be reversed.
        var adisyon = await Table.FirstOrDefaultAsync(w => w.Id == odeme.AdisyonId && !w.RowIsDeleted);
        if (adisyon is null)
            return status.Set(HttpStatusCode.NotFound, "Adisyon bulunamadı.");
        // Reversal is allowed only while the check's cash session is open.
        if (!await _context.KasaOturumlari.AnyAsync(w => w.Id == adisyon.KasaOturumId && w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted))
            return status.Set(HttpStatusCode.Conflict, "Kasa oturumu kapalı.");
        odeme.RowIsDeleted = true;
        odeme.RowIsActive = false;
        odeme.IptalNedeni = req.Neden;
        // Customer-account debt is reversed only when the payment was charged to an account.
        if (odeme.CariId.HasValue) await CariBorcunuGeriAlAsync(odeme.Id, req.Neden);
        foreach (var kalem in await _context.OdemeKalemleri.Where(w => w.OdemeId == odeme.Id && !w.RowIsDeleted).ToListAsync())
        {
            kalem.RowIsDeleted = true;
            kalem.RowIsActive = false;
        }
        // A paid check reopens and its table links are restored. An already open check only gets
        // its version bumped. Totals are not recomputed here.
        if (adisyon.Durum == AdisyonDurum.Odendi)
        {
            adisyon.Durum = AdisyonDurum.Acik;
            adisyon.KapanisTarihi = null;
            await MasaBaglantilariniGuncelleAsync(adisyon.Id, true);
        }
        adisyon.Versiyon++;
        await CommitAsync();
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, "Odeme", odeme.Id, "OdemeIptalEdildi", new { odeme.Id, odeme.AdisyonId, odeme.Tutar, odeme.IptalNedeni });
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonGuncellendi");
        return await GetByIdAsync(adisyon.Id);
    }

    /// <summary>
    /// Returns false when the same check was stamped within _otomatikFisTekrarPenceresi. Otherwise
    /// it records the current time and returns true, so only one automatic receipt per window is
    /// approved.
    /// </summary>
    private static bool OtomatikFisDamgaKoy(Guid adisyonId)
    {
        var simdi = DateTime.UtcNow;
        if (_sonOtomatikOdemeFisi.TryGetValue(adisyonId, out var sonUretim) &&
            simdi - sonUretim < _otomatikFisTekrarPenceresi)
            return false;
        _sonOtomatikOdemeFisi[adisyonId] = simdi;
        OtomatikFisGecmisiniBudamayiDene(simdi);
        return true;
    }

    private static void OtomatikFisGecmisiniBudamayiDene(DateTime simdi)
    {
        // Pruning runs only once the map holds 256 or more entries. It then drops entries older
        // than the repeat window.
        if (_sonOtomatikOdemeFisi.Count < 256) return;
        foreach (var girdi in _sonOtomatikOdemeFisi)
            if (simdi - girdi.Value > _otomatikFisTekrarPenceresi)
                _sonOtomatikOdemeFisi.TryRemove(girdi.Key, out _);
    }

    private async Task MutfakFisiniBasmayiDeneAsync(Guid adisyonId, IReadOnlyCollection<Guid> kalemIdleri)
    {
        // An empty item list skips printing. Printing failures are swallowed so they never fail
        // the caller.
        if (kalemIdleri.Count == 0) return;
        try { await _fisServisi.OtomatikMutfakFisleriniBasAsync(adisyonId, kalemIdleri); }
        catch { }
    }

    private void OdemeYanEtkileriniZamanla(Guid adisyonId, Guid subeId, bool cekmeceAcilsin, bool kapandi, bool paket, Guid? otoFaturaCariId = null, Guid? personelId = null)
    {
        // Short-circuit evaluation means only a closing payment consumes a throttle stamp.
        var fisBasilsin = kapandi && OtomatikFisDamgaKoy(adisyonId);
        // No background task starts when there is nothing to do.
        if (!cekmeceAcilsin && !fisBasilsin && !(kapandi && paket) && !otoFaturaCariId.HasValue) return;
        _ = Task.Run(async () =>
        {
            try
            {
                // A new scope is created because the background task outlives the request's scope
                // and its services. The active branch is then set to subeId inside that scope.
                using var kapsam = _kapsamUreticisi.CreateScope();
                kapsam.ServiceProvider.GetRequiredService<IAktifSubeSaglayici>().Ayarla(subeId, false, false, true, null);
                var fisServisi = kapsam.ServiceProvider.GetRequiredService<IFisServisi>();
                // Each action has its own catch so one failure does not stop the rest. The outer
                // catch covers scope and service resolution.
                if (cekmeceAcilsin) try { await fisServisi.ParaCekmecesiniAcAsync(); } catch { }
                if (fisBasilsin) try { await fisServisi.OdemeFisiBasAsync(adisyonId); } catch { }
                if (kapandi && paket)
                {
                    var kuryeServisi = kapsam.ServiceProvider.GetRequiredService<IKuryeServisi>();
                    try { await kuryeServisi.AdisyondanTeslimatOlusturAsync(adisyonId); } catch { }
                }
                if (otoFaturaCariId.HasValue)
                {
                    var ticariBelgeServisi = kapsam.ServiceProvider.GetRequiredService<ITicariBelgeServisi>();
                    try { await ticariBelgeServisi.AdisyondanFaturaOlusturAsync(adisyonId, otoFaturaCariId.Value, personelId); } catch { }
                }
            }
            catch { }
        });
    }

    private async Task<Guid?> OtoFaturaCariIdCozAsync(bool kapandi, bool direktSatisMi, Cari? cari)
    {
        // An invoice customer is returned only for a closed direct sale to a customer flagged as
        // an e-invoice payer, and only while some non-deleted e-document setting has e-invoicing
        // enabled.
        if (!kapandi || !direktSatisMi || cari == null || !cari.EFaturaMukellefiMi) return null;
        return await _context.EBelgeAyarlari.AnyAsync(w => w.EFaturaAktif && !w.RowIsDeleted) ? cari.Id : null;
    }

    private Task<Cari?> CariGetirAsync(Guid cariId)
    {
        // Inactive or deleted customers resolve to null.
        return _context.Cariler.FirstOrDefaultAsync(w => w.Id == cariId && w.RowIsActive && !w.RowIsDeleted);
    }

    private async Task CariBorcuYazAsync(Odeme odeme, Adisyon adisyon, Guid cariId)
    {
        // The debt entry equals the payment amount. It is only added to the context, so the
        // caller's commit saves it.
        await _context.CariHareketleri.AddAsync(new CariHareket { CariId = cariId, PersonelId = odeme.AlanPersonelId, OdemeId = odeme.Id, AdisyonId = adisyon.Id, OdemeTipiId = odeme.OdemeTipiId, KasaOturumId = adisyon.KasaOturumId, Tur = CariHareketTuru.Borc, Tutar = odeme.Tutar, Aciklama = odeme.Aciklama, HareketTarihi = DateTime.UtcNow });
    }

    private async Task CariBorcunuGeriAlAsync(Guid odemeId, string? neden)
    {
        // Soft-deletes every debt movement tied to the payment and overwrites its description with
        // the cancellation reason. The caller commits.
        foreach (var hareket in await _context.CariHareketleri.Where(w => w.OdemeId == odemeId && w.Tur == CariHareketTuru.Borc && !w.RowIsDeleted).ToListAsync())
        {
            hareket.RowIsDeleted = true;
            hareket.RowIsActive = false;
            hareket.Aciklama = neden;
        }
    }

    public async Task<MellanexResultDto> BilgiFisiBasAsync(Guid adisyonId, Guid? yaziciId = null)
    {
        var sonuc = await _fisServisi.AdisyonFisiBasAsync(adisyonId, yaziciId);
        // A failed print is returned as is, and nothing is flagged.
        if (!sonuc.IsSuccess) return sonuc;
        var adisyon = await _context.Adisyonlar.FirstOrDefaultAsync(w => w.Id == adisyonId && !w.RowIsDeleted);
        // Only table checks track the info-receipt flag. Other checks return the print result
        // without changes.
        if (adisyon == null || !adisyon.MasaId.HasValue) return sonuc;
        // Commits only when the flag actually changes. The event below is published on every
        // successful print for table checks.
        if (!adisyon.BilgiFisiBasildi) { adisyon.BilgiFisiBasildi = true; await CommitAsync(); }
        await AdisyonOlayiYayinlaAsync(adisyon, "BilgiFisiBasildi");
        return sonuc;
    }

    /// <summary>
    /// Opening a check adds no validation here.
    /// </summary>
    protected override Task AddValidAsync(MellanexResultDto<AdisyonRes> status, AdisyonAcReq dto) => Task.CompletedTask;
    /// <summary>
    /// Deletion is soft: the row is flagged deleted and inactive rather than removed.
    /// </summary>
    protected override void Delete(ref Adisyon entity)
    {
        entity.RowIsDeleted = true;
        entity.RowIsActive = false;
    }
}
