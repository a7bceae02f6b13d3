/*
 * Processes refunds for completed quick-sale receipts, one quantity at a time. A receipt is looked
 * up by its code, and for each line the service reports how much has already been refunded and how
 * much is left. IadeAlAsync then checks the staff member, the open till session, the source
 * receipt and the payment type. Inside a serializable transaction it matches the requested lines,
 * computes signed totals with IadeHesaplayici, and writes a linked refund receipt, its lines and
 * an Odeme row. After commit it publishes an event and tries to print the refund receipt.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services
{
    /// <summary>
    /// İade alma service'i.
    ///
    /// Tamamlanmış bir hızlı satış fişi (kaynak adisyon) alınır, içindeki
    /// satırlar miktar-bazlı (kısmi) iade modeliyle yeni bir iade fişine
    /// aktarılır: <see cref="Adisyon.IadeKaynakAdisyonId"/> üzerinden
    /// "bu fiş şunun iadesi" ilişkisi kurulur, kaynak fiş asla silinmez.
    /// <see cref="IadeReq.StokaGeriAl"/> kapalıysa stok/reçete iadesi atlanır;
    /// iade fişi, ödeme kaydı, olay yayını ve fiş basımı yine de yapılır.
    /// </summary>
    public class IadeServisi : MellanexService<RestoranDbContext, Adisyon, IadeReq, IadeSonucRes>, IIadeServisi
    {
        /// <summary>
        /// Collaborators used by IadeAlAsync: the current staff id, recipe-based stock return per
        /// refund line, event publishing, and receipt printing.
        /// </summary>
        private readonly IAktifPersonelServisi _aktifPersonelServisi;
        private readonly IStokServisi _stokServisi;
        private readonly IOlayYayinServisi _olayYayinServisi;
        private readonly IFisServisi _fisServisi;

        public IadeServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
            IAktifPersonelServisi aktifPersonelServisi, IStokServisi stokServisi, IOlayYayinServisi olayYayinServisi,
            IFisServisi fisServisi) : base(context, localizer)
        {
            _aktifPersonelServisi = aktifPersonelServisi;
            _stokServisi = stokServisi;
            _olayYayinServisi = olayYayinServisi;
            _fisServisi = fisServisi;
        }

        /// <summary>
        /// Points the base service's CRUD at the Adisyonlar set, the same table that holds both
        /// source receipts and refund receipts.
        /// </summary>
        protected override DbSet<Adisyon> Table => _context.Adisyonlar;

        /// <summary>
        /// Fiş koduna (örn. "F1002") göre iadeye uygun — tamamlanmış, hızlı
        /// satış, kendisi bir iade fişi olmayan — bir fiş getirir. Kart akışı
        /// için <see cref="Odeme.OkcIslemNo"/>/<see cref="Odeme.OkcOnayKodu"/>
        /// de döner.
        /// </summary>
        public async Task<MellanexResultDto<IadeEdilebilirFisRes>> FisGetirAsync(string fisKodu)
        {
            // Each exit sets a status code on this result; the DTO goes into Result only on
            // success.
            var status = new MellanexResultDto<IadeEdilebilirFisRes>();

            var adisyonNo = FisNumarasiCoz(fisKodu);
            if (!adisyonNo.HasValue)
                return status.Set(HttpStatusCode.BadRequest, "Fiş kodu geçersiz.");

            var adisyon = await KaynakFisiGetirAsync(w => w.AdisyonNo == adisyonNo.Value);
            if (adisyon == null)
                return status.Set(HttpStatusCode.NotFound, "Bu fiş koduna ait tamamlanmış hızlı satış fişi bulunamadı.");

            var iadeEdilenler = await IadeEdilenMiktarlariGetirAsync(adisyon.Id);
            // The receipt-level discount ratio is computed once here and passed to every line, so
            // each line's unit refund amount includes its share of the discount.
            var indirimOrani = IadeHesaplayici.IndirimOraniHesapla(adisyon.AraToplam, adisyon.GenelToplam);

            var fis = FisiDtoyaCevir(adisyon, iadeEdilenler, indirimOrani);
            // IadeEdilenToplam sums the GenelToplam of the refund receipts already linked to this
            // source; the per-line quantities above are computed separately.
            fis.IadeEdilenToplam = await IadeToplamiGetirAsync(adisyon.Id);
            status.Result = fis;
            return status;
        }

        public async Task<MellanexResultDto<IadeSonucRes>> IadeAlAsync(IadeReq req)
        {
            var status = new MellanexResultDto<IadeSonucRes>();

            // The checks run in this order: staff (403), open till session (409), source receipt
            // (404), payment type (404). All of them read without a transaction.
            var personelId = await _aktifPersonelServisi.IdGetirAsync();
            if (!personelId.HasValue)
                return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

            var kasaOturumId = await AcikKasaOturumuGetirAsync();
            if (!kasaOturumId.HasValue)
                return status.Set(HttpStatusCode.Conflict, "Açık kasa oturumu bulunmuyor.");

            var kaynak = await KaynakFisiGetirAsync(w => w.Id == req.KaynakAdisyonId);
            if (kaynak == null)
                return status.Set(HttpStatusCode.NotFound, "Bu fiş koduna ait tamamlanmış hızlı satış fişi bulunamadı.");

            var odemeTipi = await _context.OdemeTipleri.FirstOrDefaultAsync(w => w.Id == req.OdemeTipiId && w.RowIsActive && !w.RowIsDeleted);
            if (odemeTipi == null)
                return status.Set(HttpStatusCode.NotFound, "Ödeme tipi bulunamadı.");

            // Serializable isolation covers the read of already-refunded quantities and the
            // inserts that follow. Two concurrent refunds of the same receipt therefore cannot
            // both pass the remaining-quantity check. An early return before commit disposes the
            // transaction without committing it.
            await using var tx = await _context.Database.BeginTransactionAsync(System.Data.IsolationLevel.Serializable);

            var iadeEdilenler = await IadeEdilenMiktarlariGetirAsync(kaynak.Id);

            // SatirlariEsle reports failure through status rather than an exception, so IsSuccess
            // must be checked before the returned list is used.
            var satirlar = SatirlariEsle(kaynak, req.Satirlar, iadeEdilenler, status);
            if (!status.IsSuccess)
                return status;

            var toplam = IadeHesaplayici.Hesapla(satirlar.Select(s => s.Girdi));
            // Only a negative grand total is accepted, because refund amounts are stored as
            // negatives on the new receipt and its payment. Zero or a positive value is rejected.
            if (toplam.GenelToplam >= 0)
                return status.Set(HttpStatusCode.BadRequest, "İade tutarı sıfır olamaz.");

            var iadeAdisyonu = IadeAdisyonuOlustur(kaynak, kasaOturumId.Value, personelId.Value, req, toplam);
            await Table.AddAsync(iadeAdisyonu);

            var iadeKalemleri = IadeKalemleriOlustur(iadeAdisyonu, satirlar, personelId.Value, req.Neden);
            await _context.AdisyonKalemleri.AddRangeAsync(iadeKalemleri);

            // The payment row records the negative refund amount as both the amount due and the
            // amount paid, with no change, under the chosen payment type.
            await _context.Odemeler.AddAsync(new Odeme
            {
                AdisyonId = iadeAdisyonu.Id,
                OdemeTipiId = req.OdemeTipiId,
                AlanPersonelId = personelId.Value,
                Tutar = toplam.GenelToplam,
                OdenenTutar = toplam.GenelToplam,
                ParaUstu = 0,
                Aciklama = req.Neden
            });

            // The refund rows are committed through the base service before the stock step,
            // because ReceteIadesiUygulaAsync is called with each new line's id. The database
            // transaction is committed only after the stock step.
            await CommitAsync();

            // When StokaGeriAl is false, stock and recipe return is skipped, but the receipt,
            // payment, event and print steps still run.
            if (req.StokaGeriAl)
                foreach (var kalem in iadeKalemleri)
                    await _stokServisi.ReceteIadesiUygulaAsync(kalem.Id);

            await tx.CommitAsync();

            // The event is published only after the transaction commits, so listeners never see a
            // refund that could still be rolled back.
            await _olayYayinServisi.YayinlaAsync(OlayKanal.Pos, nameof(Adisyon), iadeAdisyonu.Id, "IadeAlindi",
                new { IadeAdisyonId = iadeAdisyonu.Id, IadeFisNo = iadeAdisyonu.AdisyonNo, KaynakAdisyonId = kaynak.Id, KaynakFisNo = kaynak.AdisyonNo, GenelToplam = toplam.GenelToplam });

            // Printing comes last and swallows its own errors, so a printer problem cannot undo or
            // fail an already committed refund.
            await IadeFisiniBasmayiDeneAsync(iadeAdisyonu.Id);

            status.Result = new IadeSonucRes
            {
                IadeAdisyonId = iadeAdisyonu.Id,
                IadeFisNo = iadeAdisyonu.AdisyonNo,
                KaynakAdisyonId = kaynak.Id,
                KaynakFisNo = kaynak.AdisyonNo,
                IadeTutari = toplam.GenelToplam,
                StokaGeriAlindi = req.StokaGeriAl
            };
            return status;
        }

        #region Yardımcı metotlar

        /// <param name="fisKodu">
        /// <see cref="Adisyon.AdisyonNo"/>; "F" önekiyle ya da önek olmadan
        /// (yalnızca sayı) çözümlenir.
        /// </param>
        private static long? FisNumarasiCoz(string fisKodu)
        {
            // Input is normalised before parsing, for example " f1002 " becomes "F1002", then
            // "1002", then 1002. Null, "F", "abc" and "0" all yield null because parsing fails or
            // the number is not positive.
            var temiz = (fisKodu ?? string.Empty).Trim().ToUpperInvariant();
            if (temiz.StartsWith("F", StringComparison.Ordinal))
                temiz = temiz.Substring(1);
            return long.TryParse(temiz, out var numara) && numara > 0 ? numara : null;
        }

        /// <summary>
        /// İade edilecek kaynak fiş: tamamlanmış (Odendi), hızlı satış,
        /// kendisi bir iade fişi olmayan fiş.
        /// </summary>
        private Task<Adisyon?> KaynakFisiGetirAsync(System.Linq.Expressions.Expression<Func<Adisyon, bool>> kosul) =>
            _context.Adisyonlar
                .Where(w => w.SatisTipi == SatisTipi.HizliSatis
                    && w.Durum == AdisyonDurum.Odendi
                    && w.IadeKaynakAdisyonId == null
                    && !w.RowIsDeleted)
                .Where(kosul)
                .Include(i => i.AcanPersonel)
                .Include(i => i.Kalemler.Where(w => !w.RowIsDeleted && w.Durum == KalemDurum.Aktif))
                    .ThenInclude(t => t.Urun)
                .Include(i => i.Kalemler.Where(w => !w.RowIsDeleted && w.Durum == KalemDurum.Aktif))
                    .ThenInclude(t => t.Secenekler.Where(w => !w.RowIsDeleted))
                        .ThenInclude(t => t.UrunSecenek)
                .Include(i => i.Odemeler.Where(w => !w.RowIsDeleted))
                    .ThenInclude(t => t.OdemeTipi)
                .FirstOrDefaultAsync();

        /// <summary>
        /// Takes the first open, non-deleted till session and returns null when there is none; the
        /// new refund receipt is attached to it.
        /// </summary>
        private Task<Guid?> AcikKasaOturumuGetirAsync()
        {
            return _context.KasaOturumlari
                .Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted)
                .Select(s => (Guid?)s.Id)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Sums the Miktar of refund-state lines across every refund receipt of the source, keyed
        /// by the source line they point to. Example: a line sold 3 and refunded 1 twice gives an
        /// entry of 2 for that line id. Lines never refunded have no entry.
        /// </summary>
        private async Task<Dictionary<Guid, decimal>> IadeEdilenMiktarlariGetirAsync(Guid kaynakAdisyonId)
        {
            var ozet = await _context.AdisyonKalemleri
                .Where(w => w.IadeKaynakKalemId != null
                    && w.Durum == KalemDurum.Iade
                    && !w.RowIsDeleted
                    && w.Adisyon.IadeKaynakAdisyonId == kaynakAdisyonId)
                .GroupBy(g => g.IadeKaynakKalemId!.Value)
                .Select(s => new { KalemId = s.Key, Miktar = s.Sum(x => x.Miktar) })
                .ToListAsync();

            return ozet.ToDictionary(k => k.KalemId, k => k.Miktar);
        }

        /// <summary>
        /// Adds up GenelToplam over all non-deleted receipts whose IadeKaynakAdisyonId is this
        /// source.
        /// </summary>
        private async Task<decimal> IadeToplamiGetirAsync(Guid kaynakAdisyonId)
        {
            return await _context.Adisyonlar
                .Where(w => w.IadeKaynakAdisyonId == kaynakAdisyonId && !w.RowIsDeleted)
                .SumAsync(s => s.GenelToplam);
        }

        private static IadeEdilebilirFisRes FisiDtoyaCevir(Adisyon adisyon, IReadOnlyDictionary<Guid, decimal> iadeEdilenler, decimal indirimOrani)
        {
            // When the sale was split across several payments, the largest one is shown as the
            // receipt's payment type and card reference.
            var odeme = (adisyon.Odemeler ?? new List<Odeme>()).OrderByDescending(o => o.Tutar).FirstOrDefault();

            return new IadeEdilebilirFisRes
            {
                AdisyonId = adisyon.Id,
                AdisyonNo = adisyon.AdisyonNo,
                FisKodu = "F" + adisyon.AdisyonNo,
                SatisTarihi = adisyon.KapanisTarihi ?? adisyon.AcilisTarihi,
                GenelToplam = adisyon.GenelToplam,
                OdemeTipiId = odeme?.OdemeTipiId,
                OdemeTipiAdi = odeme?.OdemeTipi?.Ad,
                OkcIslemNo = odeme?.OkcIslemNo,
                OkcOnayKodu = odeme?.OkcOnayKodu,
                PersonelAdi = adisyon.AcanPersonel == null ? null : (adisyon.AcanPersonel.Ad + " " + adisyon.AcanPersonel.Soyad).Trim(),
                Satirlar = (adisyon.Kalemler ?? new List<AdisyonKalem>())
                    .OrderBy(o => o.RowCreatedDate)
                    .Select(kalem => SatiriDtoyaCevir(kalem, iadeEdilenler, indirimOrani))
                    .ToList()
            };
        }

        private static IadeEdilebilirSatirRes SatiriDtoyaCevir(AdisyonKalem kalem, IReadOnlyDictionary<Guid, decimal> iadeEdilenler, decimal indirimOrani)
        {
            // A line with no earlier refund counts as 0 refunded, so KalanMiktar equals the sold
            // quantity.
            var iadeEdilen = iadeEdilenler.TryGetValue(kalem.Id, out var miktar) ? miktar : 0m;
            var secenekler = (kalem.Secenekler ?? new List<AdisyonKalemSecenek>())
                .Select(s => s.UrunSecenek?.Ad)
                .Where(a => !string.IsNullOrWhiteSpace(a))
                .ToList();

            return new IadeEdilebilirSatirRes
            {
                AdisyonKalemId = kalem.Id,
                UrunId = kalem.UrunId,
                UrunAdi = kalem.Urun?.Ad,
                Secenekler = secenekler.Count == 0 ? null : string.Join(", ", secenekler),
                Miktar = kalem.Miktar,
                IadeEdilenMiktar = iadeEdilen,
                KalanMiktar = kalem.Miktar - iadeEdilen,
                BirimFiyat = kalem.BirimFiyat + kalem.SecenekEkFiyat,
                BirimIadeTutari = Math.Abs(IadeHesaplayici.SatirTutariHesapla(new IadeSatirGirdisi(kalem.BirimFiyat, kalem.SecenekEkFiyat, kalem.KdvOrani, 1, indirimOrani)))
            };
        }

        /// <summary>
        /// UI'dan gelen satırları kaynak adisyonun kalemleriyle eşler; aşırı
        /// miktar (iade edilebilirden fazla) veya kaynağa ait olmayan bir
        /// kalem durumunda <paramref name="status"/> hata ile set edilir.
        /// </summary>
        private static List<(AdisyonKalem Kalem, decimal Miktar, IadeSatirGirdisi Girdi)> SatirlariEsle(
            Adisyon kaynak, IEnumerable<IadeSatirReq> istekler, IReadOnlyDictionary<Guid, decimal> iadeEdilenler, MellanexResultDto<IadeSonucRes> status)
        {
            var indirimOrani = IadeHesaplayici.IndirimOraniHesapla(kaynak.AraToplam, kaynak.GenelToplam);

            // The dictionary holds only the active lines loaded by KaynakFisiGetirAsync, so any
            // other id fails the lookup below.
            var kalemler = (kaynak.Kalemler ?? new List<AdisyonKalem>()).ToDictionary(k => k.Id);
            var eslesenler = new List<(AdisyonKalem, decimal, IadeSatirGirdisi)>();
            // Tracks quantities already requested in this same request, so repeated rows for one
            // line are checked against the combined total.
            var istenenler = new Dictionary<Guid, decimal>();

            foreach (var istek in istekler)
            {
                if (!kalemler.TryGetValue(istek.AdisyonKalemId, out var kalem))
                {
                    status.Set(HttpStatusCode.BadRequest, "İade edilecek satır bu fişe ait değil veya iadeye uygun değil.");
                    return eslesenler;
                }

                if (istek.Miktar <= 0)
                {
                    status.Set(HttpStatusCode.BadRequest, "İade miktarı sıfırdan büyük olmalıdır.");
                    return eslesenler;
                }

                var iadeEdilen = iadeEdilenler.TryGetValue(kalem.Id, out var miktar) ? miktar : 0m;
                var istenen = istenenler.TryGetValue(kalem.Id, out var oncekiIstek) ? oncekiIstek : 0m;
                // Example: a line sold 3 with 1 already refunded. A request row of 1 passes (1 ≤
                // 3−1−0), then a second row of 2 for the same line fails (2 > 3−1−1) with
                // Conflict.
                if (istek.Miktar > kalem.Miktar - iadeEdilen - istenen)
                {
                    status.Set(HttpStatusCode.Conflict, "İade miktarı kalan miktarı aşamaz.");
                    return eslesenler;
                }
                istenenler[kalem.Id] = istenen + istek.Miktar;

                // Each match keeps the source line, the requested quantity and the calculator
                // input with the receipt-wide discount ratio. The same input later produces both
                // the totals and each refund line's SatirToplam.
                eslesenler.Add((kalem, istek.Miktar, new IadeSatirGirdisi(kalem.BirimFiyat, kalem.SecenekEkFiyat, kalem.KdvOrani, istek.Miktar, indirimOrani)));
            }

            return eslesenler;
        }

        private static Adisyon IadeAdisyonuOlustur(Adisyon kaynak, Guid kasaOturumId, Guid personelId, IadeReq req, IadeToplam toplam)
        {
            var simdi = DateTime.UtcNow;
            var aciklama = req.Neden;

            // The refund receipt is created already closed as paid, with opening and closing set
            // to the same UTC time. Setting IadeKaynakAdisyonId links it to the source for the
            // refunded-quantity and refund-total queries. IndirimTutari stays 0 because the
            // discount is already spread into each line through the ratio.
            var iadeAdisyonu = new Adisyon
            {
                KasaOturumId = kasaOturumId,
                AcanPersonelId = personelId,
                SatisTipi = SatisTipi.HizliSatis,
                Durum = AdisyonDurum.Odendi,
                IadeKaynakAdisyonId = kaynak.Id,
                MisafirSayisi = 1,
                AraToplam = toplam.AraToplam,
                IndirimTutari = 0,
                KdvTutari = toplam.KdvTutari,
                GenelToplam = toplam.GenelToplam,
                Aciklama = aciklama,
                AcilisTarihi = simdi,
                KapanisTarihi = simdi
            };

            return iadeAdisyonu;
        }

        /// <summary>
        /// İade fişinin kalemleri: her satır kaynak kaleme
        /// <c>IadeKaynakKalemId</c> ile bağlanır, fiyat ve KDV bilgisi
        /// kaynaktan aktarılır, durum <c>KalemDurum.Iade</c> olur.
        /// </summary>
        private static List<AdisyonKalem> IadeKalemleriOlustur(Adisyon iadeAdisyonu, IEnumerable<(AdisyonKalem Kalem, decimal Miktar, IadeSatirGirdisi Girdi)> satirlar, Guid personelId, string neden)
        {
            // Each refund line copies price, surcharge and VAT rate from its source line. Durum
            // Iade and IadeKaynakKalemId are exactly what IadeEdilenMiktarlariGetirAsync filters
            // and groups on. The refund reason is stored in the cancel/complimentary reason field.
            return satirlar.Select(satir => new AdisyonKalem
            {
                AdisyonId = iadeAdisyonu.Id,
                UrunId = satir.Kalem.UrunId,
                EkleyenPersonelId = personelId,
                IadeKaynakKalemId = satir.Kalem.Id,
                Miktar = satir.Miktar,
                BirimFiyat = satir.Kalem.BirimFiyat,
                SecenekEkFiyat = satir.Kalem.SecenekEkFiyat,
                KdvOrani = satir.Kalem.KdvOrani,
                SatirToplam = IadeHesaplayici.SatirTutariHesapla(satir.Girdi),
                Durum = KalemDurum.Iade,
                IptalIkramNedeni = neden,
                MutfagaGonderildi = false
            }).ToList();
        }

        #endregion

        /// <summary>
        /// İade tamamlandıktan sonra fişi yazıcıya gönderir; hata olursa
        /// sessizce atlanır, iade işlemini hiçbir durumda geri almaz.
        /// </summary>
        private async Task IadeFisiniBasmayiDeneAsync(Guid iadeAdisyonId)
        {
            // Any exception from printing is caught and ignored, because by this point the refund
            // is already committed.
            try
            {
                await _fisServisi.IadeFisiBasAsync(iadeAdisyonId);
            }
            catch
            {
            }
        }

        #region MellanexService / MellanexBaseService abstract membership'leri

        /// <summary>
        /// Projection for the base service. For a receipt that is not a refund, KaynakAdisyonId
        /// becomes Guid.Empty, and fields such as source receipt number and the stock flag are left
        /// at their defaults.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<Adisyon, IadeSonucRes>> ToDto()
        {
            return entity => new IadeSonucRes
            {
                IadeAdisyonId = entity.Id,
                IadeFisNo = entity.AdisyonNo,
                KaynakAdisyonId = entity.IadeKaynakAdisyonId ?? Guid.Empty,
                IadeTutari = entity.GenelToplam
            };
        }

        /// <summary>
        /// The generic DTO-to-entity mapping does nothing here; refund receipts are built by
        /// IadeAdisyonuOlustur and IadeKalemleriOlustur instead.
        /// </summary>
        protected override Task ToEntityAsync(ref Adisyon entity, IadeReq dto)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Validation for the generic add path does nothing; IadeAlAsync and SatirlariEsle perform
        /// the refund checks themselves.
        /// </summary>
        protected override Task AddValidAsync(MellanexResultDto<IadeSonucRes>? status, IadeReq dto)
        {
            return Task.CompletedTask;
        }

        protected override void Delete(ref Adisyon entity)
        {
            // Soft delete: the row stays in the table. The queries in this service skip it because
            // they filter on RowIsDeleted.
            entity.RowIsDeleted = true;
            entity.RowIsActive = false;
        }

        #endregion
    }
}
