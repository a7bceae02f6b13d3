/*
 * Builds the read models for bills, their line items and payments, and publishes POS-channel
 * events about bill changes. The projections are expression trees, so EF Core turns them into SQL,
 * including the totals summed over non-deleted payments and payment items. The query helpers drop
 * soft-deleted rows and sort by creation date before applying a projection. The single-record
 * getters return a result DTO that carries NotFound when no row matches the id.
 */
using System;
using System.Linq;
using System.Net;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using Mellanex.Restoran.Domain.Enums;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services
{
    public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
    {
        private IQueryable<OdemeRes> OdemeSorgusu(Guid adisyonId)
        {
            // Returns the query without running it, so the caller decides when to run it; payments
            // come back oldest first.
            return _context.Odemeler
                .Where(w => w.AdisyonId == adisyonId && !w.RowIsDeleted)
                .OrderBy(o => o.RowCreatedDate)
                .Select(OdemeProjeksiyonu());
        }

        /// <summary>
        /// Static, so one dictionary is shared by every instance of the service and across
        /// requests; ConcurrentDictionary allows concurrent reads and writes.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, DateTime> _sonOtomatikOdemeFisi = new();
        private static readonly TimeSpan _otomatikFisTekrarPenceresi = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Kept as an expression rather than a compiled delegate so it can run inside a Select on
        /// the database; the payment type and staff names come from navigation properties, with
        /// first and last name joined by one space.
        /// </summary>
        private static Expression<Func<Odeme, OdemeRes>> OdemeProjeksiyonu() => entity => new OdemeRes
                {
                    Id = entity.Id,
                    AdisyonId = entity.AdisyonId,
                    OdemeTipiId = entity.OdemeTipiId,
                    OdemeTipiAdi = entity.OdemeTipi.Ad,
                    NakitMi = entity.OdemeTipi.NakitMi,
                    CariMi = entity.OdemeTipi.CariMi,
                    Aciklama = entity.Aciklama,
                    AlanPersonelId = entity.AlanPersonelId,
                    AlanPersonelAdi = entity.AlanPersonel.Ad + " " + entity.AlanPersonel.Soyad,
                    Tutar = entity.Tutar,
                    OdenenTutar = entity.OdenenTutar,
                    ParaUstu = entity.ParaUstu,
                    OdemeTarihi = entity.RowCreatedDate,
                };

        /// <summary>
        /// Paid amount sums Tutar over non-deleted payments, cast to decimal? so an empty set gives
        /// null and then 0. The sum is written twice because an expression tree cannot reuse a
        /// local. Example: GenelToplam 150, live payments 100 and 20, a deleted one of 30 gives
        /// OdenenTutar 120 and KalanTutar 30. Only active, non-deleted table links appear in
        /// Masalar. BekleyenKalemVarMi is true when an active item has not yet been sent to the
        /// kitchen.
        /// </summary>
        protected override Expression<Func<Adisyon, AdisyonRes>> ToDto() => entity => new AdisyonRes
        {
            Id = entity.Id, AdisyonNo = entity.AdisyonNo, KasaOturumId = entity.KasaOturumId, MasaId = entity.MasaId,
            MasaNo = entity.Masa != null ? entity.Masa.MasaNo : null, SalonAdi = entity.Masa != null && entity.Masa.Salon != null ? entity.Masa.Salon.Ad : null,
            Masalar = entity.Masalar.Where(w => w.RowIsActive && !w.RowIsDeleted).Select(m => new AdisyonMasaRes { MasaId = m.MasaId, MasaNo = m.Masa.MasaNo, SalonAdi = m.Masa.Salon != null ? m.Masa.Salon.Ad : null, AnaMasaMi = m.AnaMasaMi }).ToList(),
            AcanPersonelId = entity.AcanPersonelId, AcanPersonelAdi = entity.AcanPersonel.Ad + " " + entity.AcanPersonel.Soyad,
            SatisTipi = entity.SatisTipi, Durum = entity.Durum, MisafirSayisi = entity.MisafirSayisi, BilgiFisiBasildi = entity.BilgiFisiBasildi,
            BekleyenKalemVarMi = entity.Kalemler.Any(k => !k.RowIsDeleted && k.Durum == KalemDurum.Aktif && !k.MutfagaGonderildi),
            AraToplam = entity.AraToplam, IndirimTutari = entity.IndirimTutari, KdvTutari = entity.KdvTutari, GenelToplam = entity.GenelToplam,
            KampanyaId = entity.KampanyaId, KampanyaAdi = entity.KampanyaAdi,
            OdenenTutar = entity.Odemeler.Where(w => !w.RowIsDeleted).Sum(o => (decimal?)o.Tutar) ?? 0,
            KalanTutar = entity.GenelToplam - (entity.Odemeler.Where(w => !w.RowIsDeleted).Sum(o => (decimal?)o.Tutar) ?? 0),
            MusteriAdi = entity.MusteriAdi, MusteriTelefon = entity.MusteriTelefon, MusteriAdres = entity.MusteriAdres, Aciklama = entity.Aciklama,
            AcilisTarihi = entity.AcilisTarihi, KapanisTarihi = entity.KapanisTarihi
        };

        /// <summary>
        /// OdendiMi compares the summed quantity of non-deleted payment items with the item
        /// quantity. Example: Miktar 3 with payment items 2 and 1 sums to 3, so it is true; with
        /// only 2 paid it is false. KdsDurum is null when the item has no KDS queue entry.
        /// </summary>
        private static Expression<Func<AdisyonKalem, AdisyonKalemRes>> KalemProjeksiyonu() => k => new AdisyonKalemRes
        {
            Id = k.Id, AdisyonId = k.AdisyonId, UrunId = k.UrunId, UrunAdi = k.Urun.Ad, Miktar = k.Miktar, BirimFiyat = k.BirimFiyat,
            SecenekEkFiyat = k.SecenekEkFiyat, KdvOrani = k.KdvOrani, SatirToplam = k.SatirToplam, Durum = k.Durum,
            IptalIkramNedeni = k.IptalIkramNedeni, MutfakNotu = k.MutfakNotu, MutfagaGonderildi = k.MutfagaGonderildi,
            OdenenMiktar = k.OdemeKalemleri.Where(w => !w.RowIsDeleted).Sum(o => (decimal?)o.Miktar) ?? 0,
            OdendiMi = (k.OdemeKalemleri.Where(w => !w.RowIsDeleted).Sum(o => (decimal?)o.Miktar) ?? 0) >= k.Miktar,
            EkleyenPersonelId = k.EkleyenPersonelId, EkleyenPersonelAdi = k.EkleyenPersonel.Ad + " " + k.EkleyenPersonel.Soyad,
            KdsDurum = k.KdsKuyruk != null ? k.KdsKuyruk.Durum : null, EklenmeTarihi = k.RowCreatedDate,
            Secenekler = k.Secenekler.Where(w => !w.RowIsDeleted).Select(x => new AdisyonKalemSecenekRes { Id = x.Id, UrunSecenekId = x.UrunSecenekId, SecenekAdi = x.UrunSecenek.Ad, GrupAdi = x.UrunSecenek.Grup != null ? x.UrunSecenek.Grup.Ad : null, EkFiyat = x.EkFiyat }).ToList()
        };

        /// <summary>
        /// Same filter and ordering as the payment query, applied to the bill's line items.
        /// </summary>
        private IQueryable<AdisyonKalemRes> KalemSorgusu(Guid adisyonId) => _context.AdisyonKalemleri
            .Where(w => w.AdisyonId == adisyonId && !w.RowIsDeleted).OrderBy(o => o.RowCreatedDate).Select(KalemProjeksiyonu());

        /// <summary>
        /// YeniKalemIdleri stays null when no items are passed; otherwise it lists their ids. The
        /// payload includes Versiyon so listeners can order updates.
        /// </summary>
        private Task AdisyonOlayiYayinlaAsync(Adisyon adisyon, string olayTipi, IEnumerable<AdisyonKalem>? yeniKalemler = null) =>
            _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, nameof(Adisyon), adisyon.Id, olayTipi,
                new { adisyon.Id, adisyon.AdisyonNo, adisyon.MasaId, adisyon.Durum, adisyon.GenelToplam, adisyon.Versiyon, YeniKalemIdleri = yeniKalemler?.Select(k => k.Id).ToList() });

        /// <summary>
        /// The item may be null, in which case KalemId, Durum and Miktar in the payload are null as
        /// well.
        /// </summary>
        private Task KalemOlayiYayinlaAsync(Adisyon adisyon, AdisyonKalem? kalem, string olayTipi) =>
            _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, nameof(Adisyon), adisyon.Id, olayTipi,
                new { AdisyonId = adisyon.Id, KalemId = kalem?.Id, kalem?.Durum, kalem?.Miktar, adisyon.Versiyon });

        private async Task<MellanexResultDto<AdisyonKalemRes>> KalemGetirAsync(Guid kalemId)
        {
            MellanexResultDto<AdisyonKalemRes> res = new MellanexResultDto<AdisyonKalemRes>();
            // Looks up by id alone, without the soft-delete filter that KalemSorgusu applies.
            res.Result = await _context.AdisyonKalemleri
                .Where(w => w.Id == kalemId)
                .Select(KalemProjeksiyonu())
                .FirstOrDefaultAsync();
            // When no row matches, Result stays null and the DTO carries NotFound with the
            // message.
            if (res.Result == null)
                res.Set(HttpStatusCode.NotFound, "Adisyon kalemi bulunamadı.");
            return res;
        }
        private async Task<MellanexResultDto<OdemeRes>> OdemeGetirAsync(Guid odemeId)
        {
            MellanexResultDto<OdemeRes> res = new MellanexResultDto<OdemeRes>();
            // Same pattern as KalemGetirAsync, using the payment projection.
            res.Result = await _context.Odemeler
                .Where(w => w.Id == odemeId)
                .Select(OdemeProjeksiyonu())
                .FirstOrDefaultAsync();
            if (res.Result == null)
                res.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
            return res;
        }
    }
}
