/*
 * Sends an open bill's new line items to the kitchen and returns the refreshed bill. It first
 * checks that the bill is open and that the delivery customer data is complete. Inside one
 * transaction it marks unsent items as sent, queues them for the kitchen display and applies
 * recipe and retail stock deductions. Items already sent that have lost their live queue entry are
 * queued again, without any stock deduction. After the commit it publishes an event, tries to
 * print a kitchen slip and tries to create a delivery.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Extensions.Extentions;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization.Abstractions;
using Mellanex.Restoran.Application.Abstractions.Integrations;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Services.Entities;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Errors;

namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    public async Task<MellanexResultDto<AdisyonRes>> MutfagaGonder(Guid adisyonId)
    {
        var adisyon = await AcikAdisyonGetirAsync(adisyonId);
        if (adisyon == null)
            return new MellanexResultDto<AdisyonRes>().Set(HttpStatusCode.Conflict, "Adisyon açık durumda değil.");
        var eksikler = PaketMusteriEksikleri(adisyon);
        if (eksikler.Count > 0)
            return new MellanexResultDto<AdisyonRes>().Set(HttpStatusCode.BadRequest,
                "Eksik veri: " + string.Join(" · ", eksikler));

        // Only non-deleted items with status 1 or 3 are loaded, each with a flag for a non-deleted
        // queue entry and its product's kitchen-display flag.
        var aktifKalemler = await _context.AdisyonKalemleri
            .Where(w => w.AdisyonId == adisyonId && ((int)w.Durum == 1 || (int)w.Durum == 3) && !w.RowIsDeleted)
            .Select(s => new { Kalem = s, KuyruktaMi = s.KdsKuyruk != null && !s.KdsKuyruk.RowIsDeleted, MutfaktaGosterilsin = s.Urun.MutfaktaGosterilsin })
            .ToListAsync();

        var mutfaga = aktifKalemler.Where(w => !w.Kalem.MutfagaGonderildi).Select(s => s.Kalem).ToList();
        var mutfaktaGosterilenIdler = aktifKalemler.Where(w => w.MutfaktaGosterilsin).Select(s => s.Kalem.Id).ToHashSet();
        // These are items already marked as sent but missing from the queue; they are queued again
        // but never deducted from stock.
        var kuyrugaAlinacaklar = aktifKalemler
            .Where(w => w.Kalem.MutfagaGonderildi && !w.KuyruktaMi && w.MutfaktaGosterilsin)
            .Select(s => s.Kalem).ToList();
        if (mutfaga.Count == 0 && kuyrugaAlinacaklar.Count == 0)
            return new MellanexResultDto<AdisyonRes>().Set(HttpStatusCode.Conflict, "Mutfağa gönderilecek yeni kalem yok.");

        // The flags are saved before the queue and stock calls, which receive only item ids; the
        // transaction commits only after all those calls finish.
        await using var tx = await _context.Database.BeginTransactionAsync();
        foreach (var kod in mutfaga)
        {
            kod.MutfagaGonderildi = true;
            kod.Versiyon += 1;
        }
        await CommitAsync();

        // When this is false, no item is queued, but stock deductions still run for every newly
        // sent item.
        var mutfaktaGoruyorMu = MutfagaDuserMi(adisyon);
        foreach (var kod in mutfaga)
        {
            if (mutfaktaGoruyorMu)
                await _kdsServisi.KuyrugaAlAsync(kod.Id);
            await _stokServisi.ReceteDusumuUygulaAsync(kod.Id);
            await _stokServisi.PerakendeStokCikisUygulaAsync(kod.Id);
        }
        if (mutfaktaGoruyorMu)
        {
            foreach (var kod in kuyrugaAlinacaklar)
                await _kdsServisi.KuyrugaAlAsync(kod.Id);
        }

        await tx.CommitAsync();
        await AdisyonOlayiYayinlaAsync(adisyon, "MutfagaGonderildi");
        if (mutfaktaGoruyorMu)
        {
            // The slip lists only newly sent items whose product is shown in the kitchen, so
            // re-queued items are not printed again.
            var mutfakGorunenler = mutfaga.Where(k => mutfaktaGosterilenIdler.Contains(k.Id)).Select(k => k.Id).ToList();
            await MutfakFisiniBasmayiDeneAsync(adisyon.Id, mutfakGorunenler);
        }
        await TeslimatOlusturmayiDeneAsync(adisyon);
        return await GetByIdAsync(adisyon.Id);
    }
}
