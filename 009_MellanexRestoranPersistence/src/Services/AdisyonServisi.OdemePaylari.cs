/*
 * Validates the item-level shares of a payment against a check and returns each share with its
 * computed amount. Requested quantities are merged per item, checked against each active item's
 * unpaid quantity, priced through AdisyonToplamHesaplayici, and their total must equal the
 * requested amount. On error it sets the passed status and returns an empty list. A request
 * without shares also returns an empty list, so callers must read the status to tell the two
 * apart.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Persistence.Services
{
    public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
    {
        private sealed record OdenecekPay(AdisyonKalem Kalem, decimal Miktar, decimal Tutar);

        private async Task<List<OdenecekPay>> OdenecekPaylariDogrulaAsync(Adisyon adisyon, OdemeAlReq req, decimal kalanTutar, MellanexResultDto<OdemeRes> status)
        {
            // Entries for the same item are summed, so requests of 1 and 2 become one share of 3;
            // a null list counts as empty.
            var istenenPaylar = (req.KalemPaylari ?? Array.Empty<KalemPayiReq>()).GroupBy(g => g.KalemId).Select(s => new { KalemId = s.Key, Miktar = s.Sum(x => x.Miktar) }).ToList();

            if (istenenPaylar.Count == 0)
            {
                return new List<OdenecekPay>();
            }

            if (istenenPaylar.Any(a => a.Miktar <= 0))
            {
                status.Set(HttpStatusCode.BadRequest, "Miktar sıfırdan büyük olmalıdır.");
                return new List<OdenecekPay>();
            }

            var kalemler = await _context.AdisyonKalemleri
                .Where(w => w.AdisyonId == adisyon.Id && w.Durum == KalemDurum.Aktif && !w.RowIsDeleted)
                .Select(s => new { 
                    Kalem = s, 
                    OdenenMiktar = s.OdemeKalemleri!.Where(x => !x.RowIsDeleted).Sum(x => (decimal?)x.Miktar) ?? 0m
                })
                .ToListAsync();

            var paylar = new List<OdenecekPay>();

            foreach (var istenen in istenenPaylar)
            {
                var kalem = kalemler.FirstOrDefault(f => f.Kalem.Id == istenen.KalemId);

                // One unknown, inactive or deleted item, or an overdrawn quantity, rejects the
                // whole request; quantity 3 with 2 paid allows at most 1.
                if (kalem == null || istenen.Miktar > (kalem.Kalem.Miktar - kalem.OdenenMiktar))
                {
                    status.Set(HttpStatusCode.Conflict, "Seçilen kalemlerden biri bu adisyona ait değil, aktif değil veya zaten ödenmiş.");
                    return new List<OdenecekPay>();
                }

                decimal payi = AdisyonToplamHesaplayici.KalemPayiHesapla(kalem.Kalem.SatirToplam, adisyon.AraToplam, adisyon.GenelToplam);
                decimal birimPayi = AdisyonToplamHesaplayici.BirimPayiHesapla(payi, kalem.Kalem.Miktar, istenen.Miktar);

                paylar.Add(new OdenecekPay(kalem.Kalem, istenen.Miktar, birimPayi));
            }

            // If this payment leaves every active item fully paid, the expected total is the
            // remaining amount rather than the summed shares.
            decimal payToplami = kalemler.All(a => a.Kalem.Miktar == a.OdenenMiktar + istenenPaylar.Where(r => r.KalemId == a.Kalem.Id).Sum(r => r.Miktar)) ? kalanTutar : paylar.Sum(s => s.Tutar);

            if (req.Tutar != payToplami)
            {
                status.Set(HttpStatusCode.BadRequest, "Ödeme tutarı seçilen kalemlerin toplamına eşit olmalıdır.");
                return new List<OdenecekPay>();
            }

            return paylar;
        }
    }
}
