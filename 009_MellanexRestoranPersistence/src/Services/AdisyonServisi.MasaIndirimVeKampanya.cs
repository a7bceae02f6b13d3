/*
 * Operations on an open Adisyon: linking and unlinking tables, merging one Adisyon into another,
 * applying a manual discount or a campaign, and cancelling an Adisyon that holds nothing. The
 * write methods share one order: load through AcikAdisyonGetirAsync (null means Conflict),
 * validate, change tracked entities, raise Versiyon, call CommitAsync, publish an event, then
 * return fresh state from GetByIdAsync. KampanyalariDegerlendirAsync only reads and lists
 * applicable campaigns. Totals are recomputed with AdisyonToplamHesaplayici and stored through
 * ToplamlariYaz. The discount and campaign paths reject any new GenelToplam below the amount
 * already paid.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    public async Task<MellanexResultDto<AdisyonRes>> MasaEkleAsync(Guid adisyonId, MasaEkleReq req)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        // A value from MasaUygunlugunuDogrulaAsync means the table failed validation, and it
        // carries the status code and message to return.
        var masaDogrulama = await MasaUygunlugunuDogrulaAsync(req.MasaId, adisyon.Id);
        if (masaDogrulama.HasValue)
            return status.Set(masaDogrulama.Value.Item1, masaDogrulama.Value.Item2);

        // Only active, non-deleted links count, so a table that MasaAyirAsync unlinked earlier can
        // be linked again as a new row.
        var masaVar = await _context.AdisyonMasalari
            .AnyAsync(w => w.AdisyonId == adisyon.Id && w.MasaId == req.MasaId && w.RowIsActive && !w.RowIsDeleted);
        if (masaVar)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Bu masa zaten adisyona bağlı.");

        // Added tables are never marked as main, so MasaAyirAsync can remove them later.
        await _context.AdisyonMasalari.AddAsync(new AdisyonMasa
        {
            AdisyonId = adisyon.Id,
            MasaId = req.MasaId,
            AnaMasaMi = false
        });
        // Versiyon is raised before the save so the stored row and the published event carry the
        // same new value.
        adisyon.Versiyon += 1;
        await CommitAsync();
        // The event goes out after CommitAsync, so it is not reached if the save throws.
        await AdisyonOlayiYayinlaAsync(adisyon, "MasalarBirlestirildi");
        return await GetByIdAsync(adisyon.Id);
    }

    public async Task<MellanexResultDto<AdisyonRes>> MasaAyirAsync(Guid adisyonId, Guid masaId)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        var baglanti = await _context.AdisyonMasalari
            .FirstOrDefaultAsync(w => w.AdisyonId == adisyon.Id && w.MasaId == masaId && w.RowIsActive && !w.RowIsDeleted);
        if (baglanti == null)
            return status.Set(System.Net.HttpStatusCode.NotFound, "Masa bu adisyona bağlı değil.");

        // The main-table link is refused here. Only non-main links can be unlinked by this method.
        if (baglanti.AnaMasaMi)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Ana masa ayrılamaz; önce masa transferi yapılmalıdır.");

        // Both flags are set so every query here that filters on RowIsActive and not RowIsDeleted
        // skips the link from now on.
        baglanti.RowIsActive = false;
        baglanti.RowIsDeleted = true;
        adisyon.Versiyon += 1;
        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "MasalarAyrildi");
        return await GetByIdAsync(adisyon.Id);
    }

    public async Task<MellanexResultDto<AdisyonRes>> AdisyonBirlestirAsync(Guid hedefAdisyonId, AdisyonBirlestirReq req)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        // Self-merge is rejected before anything is loaded.
        if (hedefAdisyonId == req.KaynakAdisyonId)
            return status.Set(System.Net.HttpStatusCode.BadRequest, "Bir adisyon kendisiyle birleştirilemez.");

        var hedef = await AcikAdisyonGetirAsync(hedefAdisyonId);
        var kaynak = await AcikAdisyonGetirAsync(req.KaynakAdisyonId);
        if (hedef == null || kaynak == null)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        // Any non-deleted payment on the source blocks the merge. Payments on the target are not
        // checked.
        var odenmisKaynakOdeme = await _context.Odemeler
            .AnyAsync(w => w.AdisyonId == kaynak.Id && !w.RowIsDeleted);
        if (odenmisKaynakOdeme)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Ödeme alınmış adisyon başka adisyona birleştirilemez.");

        // The transaction spans both commits below. If anything throws before
        // transaction.CommitAsync, disposing the transaction rolls back both the moved items and
        // the recomputed totals.
        await using var transaction = await _context.Database.BeginTransactionAsync();

        // Items of every status move, cancelled ones included, as long as they are not
        // soft-deleted.
        var kaynakKalemleri = await _context.AdisyonKalemleri
            .Where(w => w.AdisyonId == kaynak.Id && !w.RowIsDeleted)
            .ToListAsync();
        foreach (var kalem in kaynakKalemleri)
        {
            kalem.AdisyonId = hedef.Id;
            kalem.Versiyon += 1;
        }

        // The source's links move to the target as non-main, so the target keeps its own main
        // table.
        var baglantilar = await _context.AdisyonMasalari
            .Where(w => w.AdisyonId == kaynak.Id && w.RowIsActive && !w.RowIsDeleted)
            .ToListAsync();
        foreach (var baglanti in baglantilar)
        {
            baglanti.AdisyonId = hedef.Id;
            baglanti.AnaMasaMi = false;
        }

        // Guest counts are summed, for example 4 on the target plus 3 on the source gives 7.
        hedef.MisafirSayisi = (short)(hedef.MisafirSayisi + kaynak.MisafirSayisi);
        kaynak.Durum = AdisyonDurum.Birlestirildi;
        kaynak.KapanisTarihi = DateTime.UtcNow;
        kaynak.Versiyon += 1;

        // The source no longer owns any items, so its stored totals become whatever Hesapla yields
        // for no items and no discount.
        var toplam = AdisyonToplamHesaplayici.Hesapla(Array.Empty<AdisyonKalem>(), 0m);
        ToplamlariYaz(kaynak, toplam);

        // The moved items are saved inside the transaction before ToplamlariGuncelleAsync
        // recomputes the target's totals. The second CommitAsync then stores those totals.
        await CommitAsync();
        await ToplamlariGuncelleAsync(hedef);
        await CommitAsync();
        await transaction.CommitAsync();

        // Two events are published: the source is reported as merged and the target as updated.
        await AdisyonOlayiYayinlaAsync(kaynak, "AdisyonBirlestirildi");
        await AdisyonOlayiYayinlaAsync(hedef, "AdisyonGuncellendi");
        return await GetByIdAsync(hedef.Id);
    }

    /// <summary>
    /// Returns the active, non-deleted main-table link of the given Adisyon, or null if there is
    /// none.
    /// </summary>
    private Task<AdisyonMasa?> AnaMasaBaglantisiGetirAsync(Guid adisyonId)
        => _context.AdisyonMasalari
            .FirstOrDefaultAsync(w => w.AdisyonId == adisyonId && w.AnaMasaMi && w.RowIsActive && !w.RowIsDeleted);

    public async Task<MellanexResultDto<AdisyonRes>> IndirimUygulaAsync(Guid adisyonId, IndirimUygulaReq req)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        // Only negative amounts are rejected. Zero passes, which recomputes the totals without a
        // discount and also clears any campaign below.
        if (req.IndirimTutari < 0)
            return status.Set(System.Net.HttpStatusCode.BadRequest, "Tutar sıfırdan büyük olmalıdır.");

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        var kalemler = await KalemEntityleriniGetirAsync(adisyonId);
        // Example: with AraToplam 500, a discount of 600 is rejected, while 100 is accepted if the
        // resulting GenelToplam stays at or above what was already paid.
        var toplam = AdisyonToplamHesaplayici.Hesapla(kalemler, req.IndirimTutari);
        if (req.IndirimTutari > toplam.AraToplam)
            return status.Set(System.Net.HttpStatusCode.BadRequest, "İndirim tutarı ara toplamı aşamaz.");

        // Example: if 450 has been collected and the discount brings GenelToplam to 400, the
        // request gets Conflict.
        var odenen = await OdenenToplamiGetirAsync(adisyonId);
        if (toplam.GenelToplam < odenen)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon toplamı tahsil edilen tutarın altına düşürülemez.");

        ToplamlariYaz(adisyon, toplam);
        // A manual discount replaces any applied campaign, because both write the single discount
        // that ToplamlariYaz stores.
        adisyon.KampanyaId = null;
        adisyon.KampanyaAdi = null;
        adisyon.Versiyon += 1;
        // Runs before the save with the paid amount. If it sets Durum to Odendi, the event below
        // becomes AdisyonKapandi instead of AdisyonGuncellendi.
        await TahsilatTamamsaKapatAsync(adisyon, odenen);
        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(
            adisyon,
            adisyon.Durum == AdisyonDurum.Odendi ? "AdisyonKapandi" : "AdisyonGuncellendi");
        return await GetByIdAsync(adisyon.Id);
    }

    public async Task<MellanexResultDto<System.Collections.Generic.IEnumerable<AdisyonKampanyaRes>>> KampanyalariDegerlendirAsync(Guid adisyonId)
    {
        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
            return new MellanexResultDto<System.Collections.Generic.IEnumerable<AdisyonKampanyaRes>>()
                .Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        // All active rules are run against a basket built from this Adisyon. Every result returned
        // is marked Uygulanabilir because only matching campaigns come back.
        var kurallar = await _kampanyaServisi.AktifKurallariGetirAsync();
        var (sepet, baglam) = await KampanyaSepetiHazirlaAsync(adisyon);
        var sonuclar = KampanyaDegerlendirici.Degerlendir(sepet, baglam, kurallar);
        return new MellanexResultDto<System.Collections.Generic.IEnumerable<AdisyonKampanyaRes>>
        {
            Result = sonuclar.Select(s => new AdisyonKampanyaRes { KampanyaId = s.KampanyaId, Ad = s.Ad, IndirimTutari = s.IndirimTutari, Uygulanabilir = true }).ToList()
        };
    }

    public async Task<MellanexResultDto<AdisyonRes>> KampanyaUygulaAsync(Guid adisyonId, Guid kampanyaId)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        var kurallar = await _kampanyaServisi.AktifKurallariGetirAsync();
        // The campaign must be among the active rules. An inactive or unknown id yields NotFound.
        var kural = kurallar.FirstOrDefault(k => k.Id == kampanyaId);
        if (kural == null)
            return status.Set(System.Net.HttpStatusCode.NotFound, "Kampanya bulunamadı.");

        var (sepet, baglam) = await KampanyaSepetiHazirlaAsync(adisyon);
        // Only this one rule is evaluated. An empty result means it does not apply to the current
        // basket.
        var sonuc = KampanyaDegerlendirici.Degerlendir(sepet, baglam, new[] { kural }).FirstOrDefault();
        if (sonuc == null)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Bu kampanya mevcut adisyona uygulanamıyor.");

        var kalemler = await KalemEntityleriniGetirAsync(adisyonId);
        // The discount comes from the evaluator, so, unlike IndirimUygulaAsync, it is not checked
        // against AraToplam.
        var toplam = AdisyonToplamHesaplayici.Hesapla(kalemler, sonuc.IndirimTutari);

        var odenen = await OdenenToplamiGetirAsync(adisyonId);
        if (toplam.GenelToplam < odenen)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon toplamı tahsil edilen tutarın altına düşürülemez.");

        ToplamlariYaz(adisyon, toplam);
        adisyon.KampanyaId = kural.Id;
        adisyon.KampanyaAdi = kural.Ad;
        adisyon.Versiyon += 1;
        await TahsilatTamamsaKapatAsync(adisyon, odenen);
        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(
            adisyon,
            adisyon.Durum == AdisyonDurum.Odendi ? "AdisyonKapandi" : "AdisyonGuncellendi");
        return await GetByIdAsync(adisyon.Id);
    }

    public async Task<MellanexResultDto<AdisyonRes>> BosAdisyonIptalEtAsync(Guid adisyonId)
    {
        var status = new MellanexResultDto<AdisyonRes>();

        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyon açık durumda değil.");

        // Items in KalemDurum.Iptal are ignored, so an Adisyon whose items were all cancelled can
        // still be cancelled here. Any non-deleted payment blocks it.
        var kalemVar = await _context.AdisyonKalemleri
            .AnyAsync(w => w.AdisyonId == adisyonId && !w.RowIsDeleted
                           && w.Durum != KalemDurum.Iptal);
        var odemeVar = await _context.Odemeler
            .AnyAsync(w => w.AdisyonId == adisyonId && !w.RowIsDeleted);

        if (kalemVar || odemeVar)
            return status.Set(System.Net.HttpStatusCode.Conflict, "Adisyonda kalem ya da ödeme var; boş adisyon kapatma kullanılamaz.");

        adisyon.Durum = AdisyonDurum.Iptal;
        adisyon.KapanisTarihi = DateTime.UtcNow;
        adisyon.Versiyon += 1;
        // Called before CommitAsync so any tracked changes it makes to the table links are saved
        // together with the Iptal status.
        await MasaBaglantilariniGuncelleAsync(adisyon.Id, false);
        await CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "AdisyonIptalEdildi");
        return await GetByIdAsync(adisyon.Id);
    }
}
