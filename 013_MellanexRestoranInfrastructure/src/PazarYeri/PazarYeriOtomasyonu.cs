/*
 * Moves marketplace orders forward without staff input. A new order is accepted on the platform
 * and stamped with an acceptance time, and a later sweep marks accepted orders ready once their
 * wait has passed. Both paths use the same sequence: call the platform adapter first, change and
 * save the order only if that call succeeded, then publish an update on the Pos channel. The
 * context, publisher, adapter and settings come in with each call, so the class holds only its
 * logger.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Mellanex.Restoran.Application.Abstractions.PazarYeri;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Infrastructure.PazarYeri
{
    /// <summary>
    ///     Pazar yeri siparişlerini garsonsuz hazırlayan otomasyon mantığı.
    /// </summary>
    public class PazarYeriOtomasyonu
    {
        /// <summary>
        /// These fallbacks apply when the settings hold zero or a negative value for preparation
        /// minutes or minutes until ready.
        /// </summary>
        private const short MinutePrepTimeVarsayilani = 20;
        private const short MinuteReadyVarsayilani = 15;

        private readonly ILogger<PazarYeriOtomasyonu> gunluk;

        public PazarYeriOtomasyonu(ILogger<PazarYeriOtomasyonu> gunluk)
        {
            this.gunluk = gunluk;
        }

        /// <summary>
        ///     Yeni bir pazar yeri siparişi otomatik kabul edilecekse platforma bildirip
        ///     hazırlık süresini servise yazar.
        /// </summary>
        public async Task YeniSiparisiIsleAsync(
            RestoranDbContext context,
            IOlayYayinServisi olayYayinServisi,
            IPazarYeriAdaptoru adaptor,
            PazarYeriAyar ayar,
            PazarYeriSiparis siparis,
            CancellationToken iptalBelirteci)
        {
            // Stops unless auto-accept is on and the order is still Yeni, so an order that has
            // already moved on is not accepted twice.
            if (!ayar.OtomatikKabulEtsinMi || siparis.Durum != PazarYeriSiparisDurum.Yeni)
            {
                return;
            }

            // For example, a setting of 0 gives 20 minutes, while 35 is passed to the platform
            // unchanged.
            short hazirlikDakika = ayar.OtomatikHazirlikSuresiDk > 0
                ? ayar.OtomatikHazirlikSuresiDk
                : MinutePrepTimeVarsayilani;

            // A failed platform call is logged, and the method returns before the order is
            // touched, so its stored status stays Yeni.
            try
            {
                await adaptor.KabulEtAsync(ayar, siparis, hazirlikDakika, iptalBelirteci);
            }
            catch (Exception hata)
            {
                gunluk.LogWarning(hata, "Pazar yeri siparisi otomatik kabul edilemedi: {SiparisNo}", siparis.SiparisNo);
                return;
            }

            siparis.Durum = PazarYeriSiparisDurum.KabulEdildi;
            // BekleyenleriHazirYapAsync compares this UTC acceptance time against its threshold.
            siparis.KabulTarihi = DateTime.UtcNow;
            siparis.OtomatikIslendiMi = true;
            siparis.Versiyon++;
            // The save comes before publishing, so listeners only hear about a stored state; if
            // the save throws, nothing is published.
            await context.SaveChangesAsync(iptalBelirteci);

            await DurumYayinlaAsync(olayYayinServisi, siparis);
            gunluk.LogInformation("Pazar yeri siparisi otomatik kabul edildi: {SiparisNo}", siparis.SiparisNo);
        }

        /// <summary>
        ///     Hazırlık süresini aşmış, hâlâ onaylı ve garsonsuz siparişleri hazır yapar.
        /// </summary>
        public async Task BekleyenleriHazirYapAsync(
            RestoranDbContext context,
            IOlayYayinServisi olayYayinServisi,
            IPazarYeriAdaptoru adaptor,
            PazarYeriAyar ayar,
            CancellationToken iptalBelirteci)
        {
            if (!ayar.OtomatikHazirYapsinMi)
            {
                return;
            }

            short hazirDakika = ayar.OtomatikHazirDakika > 0
                ? ayar.OtomatikHazirDakika
                : MinuteReadyVarsayilani;

            // With 15 minutes and a current UTC time of 12:30, orders accepted at or before 12:15
            // qualify.
            DateTime esik = DateTime.UtcNow.AddMinutes(-hazirDakika);

            // Loads only this platform's accepted, non-deleted orders whose acceptance time is set
            // and at or before the threshold.
            List<PazarYeriSiparis> siparisler = await context.PazarYeriSiparisleri
                .Where(w => w.Platform == ayar.Platform
                    && w.Durum == PazarYeriSiparisDurum.KabulEdildi
                    && w.KabulTarihi != null && w.KabulTarihi <= esik
                    && !w.RowIsDeleted)
                .ToListAsync(iptalBelirteci);

            // Orders are handled one after another. A platform failure for one order is logged
            // inside HazirYapAsync, and the loop moves on to the next order.
            foreach (var siparis in siparisler)
            {
                await HazirYapAsync(context, olayYayinServisi, adaptor, ayar, siparis, iptalBelirteci);
            }
        }

        private async Task HazirYapAsync(
            RestoranDbContext context,
            IOlayYayinServisi olayYayinServisi,
            IPazarYeriAdaptoru adaptor,
            PazarYeriAyar ayar,
            PazarYeriSiparis siparis,
            CancellationToken iptalBelirteci)
        {
            try
            {
                await adaptor.HazirAsync(ayar, siparis, iptalBelirteci);
            }
            catch (Exception hata)
            {
                gunluk.LogWarning(hata, "Pazar yeri siparisi otomatik hazır yapılamadı: {SiparisNo}", siparis.SiparisNo);
                return;
            }

            // No timestamp is set when an order becomes ready; only the status, the auto flag and
            // the version change.
            siparis.Durum = PazarYeriSiparisDurum.Hazir;
            siparis.OtomatikIslendiMi = true;
            siparis.Versiyon++;
            await context.SaveChangesAsync(iptalBelirteci);

            await DurumYayinlaAsync(olayYayinServisi, siparis);
            gunluk.LogInformation("Pazar yeri siparisi otomatik hazır yapıldı: {SiparisNo}", siparis.SiparisNo);
        }

        /// <summary>
        /// The payload carries id, platform, order number and current status, keyed by the entity
        /// name and the order id.
        /// </summary>
        private static Task DurumYayinlaAsync(IOlayYayinServisi olayYayinServisi, PazarYeriSiparis siparis)
        {
            return olayYayinServisi.YayinlaAsync(
                OlayKanal.Pos,
                nameof(PazarYeriSiparis),
                siparis.Id,
                "PazarYeriSiparisiGuncellendi",
                new
                {
                    id = siparis.Id,
                    platform = siparis.Platform,
                    siparisNo = siparis.SiparisNo,
                    durum = siparis.Durum
                });
        }
    }
}
