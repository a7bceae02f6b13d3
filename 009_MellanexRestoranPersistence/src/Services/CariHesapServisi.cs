/*
 * Computes customer account balances, statements and open documents from account movement rows,
 * and records collections against those accounts. Balance listings and the single-account
 * statement both derive totals from non-deleted debit and collection movements, then call a shared
 * routine that ages the unpaid part of the debits. Recording a collection runs a fixed chain of
 * checks (staff member, open cash session, account, payment type, balance, per-document remainder)
 * before saving. It writes one or more movements in a single save and then publishes an event. The
 * injected context is the only shared state; only the collection path writes to it.
 */
using Mellanex.Library.DTO.Common;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services
{
    public class CariHesapServisi : ICariHesapServisi
    {
        /// <summary>
        /// Every query goes through this one context, and only TahsilatAlAsync calls
        /// SaveChangesAsync on it.
        /// </summary>
        private readonly RestoranDbContext _context;
        private readonly IAktifPersonelServisi _aktifPersonelServisi;
        private readonly IOlayYayinServisi _olayYayinServisi;

        public CariHesapServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi, IOlayYayinServisi olayYayinServisi)
        {
            _context = context;
            _aktifPersonelServisi = aktifPersonelServisi;
            _olayYayinServisi = olayYayinServisi;
        }

        /// <summary>
        /// When yalnizBorclular is true only accounts with a positive balance are returned;
        /// otherwise every non-deleted account is listed.
        /// </summary>
        public async Task<MellanexResultDto<IEnumerable<CariBakiyeRes>>> BakiyeleriGetirAsync(bool yalnizBorclular)
        {
            var status = new MellanexResultDto<IEnumerable<CariBakiyeRes>>();

            // Each total is a correlated subquery per account; casting to decimal? lets an account
            // with no matching movements yield null, which becomes 0, and SonHareketTarihi stays
            // null in that case.
            var cariler = await _context.Cariler
                .Where(w => !w.RowIsDeleted)
                .Select(cari => new CariBakiyeRes
                {
                    CariId = cari.Id,
                    Ad = cari.Ad,
                    Telefon = cari.Telefon,
                    Kod = cari.Kod,
                    AcilisBakiyesi = cari.AcilisBakiyesi,
                    RiskLimiti = cari.RiskLimiti,
                    VadeGunu = cari.VadeGunu,
                    BorcToplami = _context.CariHareketleri
                        .Where(h => h.CariId == cari.Id && !h.RowIsDeleted && h.Tur == CariHareketTuru.Borc)
                        .Sum(h => (decimal?)h.Tutar) ?? 0,
                    TahsilatToplami = _context.CariHareketleri
                        .Where(h => h.CariId == cari.Id && !h.RowIsDeleted && h.Tur == CariHareketTuru.Tahsilat)
                        .Sum(h => (decimal?)h.Tutar) ?? 0,
                    SonHareketTarihi = _context.CariHareketleri
                        .Where(h => h.CariId == cari.Id && !h.RowIsDeleted)
                        .Max(h => (DateTime?)h.HareketTarihi)
                })
                .ToListAsync();

            // Debit movements for all accounts are loaded once and filtered per account in the
            // loop below, instead of one query per account.
            var hareketler = await _context.CariHareketleri
                .Where(w => !w.RowIsDeleted && w.Tur == CariHareketTuru.Borc)
                .Select(s => new
                {
                    s.CariId,
                    s.Tutar,
                    s.HareketTarihi
                })
                .ToListAsync();

            foreach (var bakiye in cariler)
            {
                // Example: opening 100, debits 500, collections 200 gives a balance of 300.
                bakiye.Bakiye = bakiye.AcilisBakiyesi + bakiye.BorcToplami - bakiye.TahsilatToplami;
                // A risk limit of zero or less means no limit; with limit 250 and balance 300 this
                // is true, while a balance equal to the limit is not flagged.
                bakiye.LimitAsildiMi = bakiye.RiskLimiti > decimal.Zero && bakiye.Bakiye > bakiye.RiskLimiti;
                // The aging step reads TahsilatToplami already set by the query and ages only the
                // debit amounts passed here.
                YaslandirmayiHesapla(bakiye, hareketler
                    .Where(h => h.CariId == bakiye.CariId)
                    .Select(h => (h.Tutar, h.HareketTarihi))
                    .ToList());
            }

            // Sorted by balance, largest first, with name breaking ties.
            status.Result = cariler
                .Where(b => !yalnizBorclular || b.Bakiye > decimal.Zero)
                .OrderByDescending(b => b.Bakiye)
                .ThenBy(b => b.Ad)
                .ToList();

            return status;
        }

        public async Task<MellanexResultDto<CariEkstreRes>> EkstreGetirAsync(Guid cariId)
        {
            var status = new MellanexResultDto<CariEkstreRes>();

            // A soft-deleted account is treated as not found.
            var cari = await _context.Cariler.FirstOrDefaultAsync(w => w.Id == cariId && !w.RowIsDeleted);
            if (cari == null)
            {
                return status.Set(HttpStatusCode.NotFound, "Cari kaydı bulunamadı.");
            }

            // Ascending date order is what makes the running balance below chronological;
            // navigations are null-checked so movements without a receipt, payment type or staff
            // member still project.
            var hareketler = await _context.CariHareketleri
                .Where(w => w.CariId == cariId && !w.RowIsDeleted)
                .OrderBy(o => o.HareketTarihi)
                .Select(hareket => new CariHareketRes
                {
                    Id = hareket.Id,
                    CariId = hareket.CariId,
                    Tur = hareket.Tur,
                    Tutar = hareket.Tutar,
                    AdisyonNo = hareket.Adisyon == null ? null : hareket.Adisyon.AdisyonNo,
                    OdemeTipiAdi = hareket.OdemeTipi == null ? null : hareket.OdemeTipi.Ad,
                    PersonelAdi = hareket.Personel == null
                        ? null
                        : hareket.Personel.Ad + " " + hareket.Personel.Soyad,
                    Aciklama = hareket.Aciklama,
                    HareketTarihi = hareket.HareketTarihi
                })
                .ToListAsync();

            // Debits add to the running balance and every other type subtracts. Example: opening
            // 100, debit 50 gives 150, then a collection of 30 gives 120.
            decimal yuruyen = cari.AcilisBakiyesi;
            foreach (var hareket in hareketler)
            {
                yuruyen += hareket.Tur == CariHareketTuru.Borc ? hareket.Tutar : -hareket.Tutar;
                hareket.YuruyenBakiye = yuruyen;
            }

            // The summary recomputes its totals from the same list already loaded, so it matches
            // the statement lines.
            status.Result = new CariEkstreRes
            {
                Ozet = OzetKur(cari, hareketler),
                Hareketler = hareketler
            };

            return status;
        }

        public async Task<MellanexResultDto<IEnumerable<AcikBelgeRes>>> AcikBelgelerGetirAsync(Guid cariId)
        {
            var status = new MellanexResultDto<IEnumerable<AcikBelgeRes>>();

            // Only debits tied to a commercial document that is not cancelled count as open
            // documents; each debit becomes its own entry.
            var belgeler = await _context.CariHareketleri
                .Where(h => h.CariId == cariId && !h.RowIsDeleted && h.Tur == CariHareketTuru.Borc
                            && h.TicariBelgeId != null && h.TicariBelge!.Durum != BelgeDurumu.Iptal)
                .Select(h => new AcikBelgeRes
                {
                    TicariBelgeId = h.TicariBelgeId.Value,
                    BelgeTuru = h.TicariBelge!.BelgeTuru,
                    BelgeNo = h.TicariBelge.BelgeNo,
                    Tarih = h.TicariBelge.Tarih,
                    VadeTarihi = h.TicariBelge.VadeTarihi,
                    Tutar = h.Tutar
                })
                .ToListAsync();

            // Collections are summed per linked document id; a sum for a document with no matching
            // debit entry is simply never looked up.
            var odemeler = await _context.CariHareketleri
                .Where(h => h.CariId == cariId && !h.RowIsDeleted && h.Tur == CariHareketTuru.Tahsilat
                            && h.TicariBelgeId != null)
                .GroupBy(h => h.TicariBelgeId!.Value)
                .Select(g => new { BelgeId = g.Key, Toplam = g.Sum(x => x.Tutar) })
                .ToListAsync();

            foreach (var borc in belgeler)
            {
                // Example: document debit 1000 with collections of 400 leaves 600; a document with
                // no collections gets 0 paid.
                borc.Odenen = odemeler.FirstOrDefault(o => o.BelgeId == borc.TicariBelgeId)?.Toplam ?? 0;
                borc.Kalan = borc.Tutar - borc.Odenen;
            }

            // Fully paid or overpaid documents drop out, and the rest are ordered oldest first.
            status.Result = belgeler.Where(b => b.Kalan > 0).OrderBy(b => b.Tarih).ToList();
            return status;
        }

        public async Task<MellanexResultDto<CariHareketRes>> TahsilatAlAsync(CariTahsilatReq req)
        {
            var status = new MellanexResultDto<CariHareketRes>();
            // The acting staff member is required first; without one the call returns 403 before
            // anything else is checked.
            var personelId = await _aktifPersonelServisi.IdGetirAsync();
            if (!personelId.HasValue)
            {
                return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
            }

            // Any open, non-deleted cash session satisfies this check; it is not matched to the
            // staff member.
            var kasaOturumId = await AcikKasaOturumuGetirAsync();
            if (!kasaOturumId.HasValue)
            {
                return status.Set(HttpStatusCode.Conflict, "Açık kasa oturumu bulunmuyor.");
            }

            var cari = await _context.Cariler.FirstOrDefaultAsync(w => w.Id == req.CariId && !w.RowIsDeleted);
            if (cari == null)
            {
                return status.Set(HttpStatusCode.NotFound, "Cari kaydı bulunamadı.");
            }

            var odemeTipi = await _context.OdemeTipleri
                .FirstOrDefaultAsync(w => w.Id == req.OdemeTipiId && w.RowIsActive && !w.RowIsDeleted);
            if (odemeTipi == null)
            {
                return status.Set(HttpStatusCode.NotFound, "Ödeme tipi bulunamadı.");
            }

            // A payment type flagged as an account type is refused, so a collection cannot itself
            // be booked on account.
            if (odemeTipi.CariMi)
            {
                return status.Set(HttpStatusCode.BadRequest, "Cari tahsilatında cari ödeme tipi kullanılamaz.");
            }

            // A null distribution counts as empty, and lines of zero or a negative amount are
            // discarded.
            var dagitim = (req.Dagitim ?? new List<TahsilatDagitimReq>())
                .Where(d => d.Tutar > decimal.Zero)
                .ToList();
            // With lines of 300 and 200 the total is 500 and req.Tutar is ignored; with no lines
            // req.Tutar is used as given.
            var toplam = dagitim.Count > 0 ? dagitim.Sum(d => d.Tutar) : req.Tutar;

            // Example: a balance of 400 and a total of 500 returns 409 Conflict; a total equal to
            // the balance is allowed.
            var bakiye = await BakiyeHesaplaAsync(req.CariId);
            if (toplam > bakiye)
            {
                return status.Set(HttpStatusCode.Conflict, "Tahsilat tutarı cari bakiyesini aşamaz.");
            }

            if (dagitim.Count > 0)
            {
                // Every distribution line must match a still-open document and not exceed its
                // remaining amount; lines are checked one by one against the same Kalan values.
                var borclar = (await AcikBelgelerGetirAsync(req.CariId)).Result!.ToList();
                foreach (var dagitimKaydi in dagitim)
                {
                    var borc = borclar.FirstOrDefault(a => a.TicariBelgeId == dagitimKaydi.TicariBelgeId);
                    if (borc == null || dagitimKaydi.Tutar > borc.Kalan)
                    {
                        return status.Set(HttpStatusCode.Conflict,
                            "Tahsilat tutarı belgenin kalan tutarını aşamaz.");
                    }
                }
            }

            // Whitespace-only notes are stored as null; other notes are trimmed.
            var aciklama = string.IsNullOrWhiteSpace(req.Aciklama) ? null : req.Aciklama.Trim();
            // All movements from one collection share this single timestamp.
            var tarih = DateTime.UtcNow;
            var hareketler = new List<CariHareket>();

            if (dagitim.Count > 0)
            {
                foreach (var odemeDagitim in dagitim)
                {
                    hareketler.Add(new CariHareket
                    {
                        CariId = req.CariId,
                        PersonelId = personelId.Value,
                        OdemeTipiId = req.OdemeTipiId,
                        KasaOturumId = kasaOturumId,
                        TicariBelgeId = odemeDagitim.TicariBelgeId,
                        Tur = CariHareketTuru.Tahsilat,
                        Tutar = odemeDagitim.Tutar,
                        Aciklama = aciklama,
                        HareketTarihi = tarih
                    });
                }
            }
            else
            {
                hareketler.Add(new CariHareket
                {
                    CariId = req.CariId,
                    PersonelId = personelId.Value,
                    OdemeTipiId = req.OdemeTipiId,
                    KasaOturumId = kasaOturumId,
                    Tur = CariHareketTuru.Tahsilat,
                    Tutar = req.Tutar,
                    Aciklama = aciklama,
                    HareketTarihi = tarih
                });
            }

            // Every movement is added before one SaveChangesAsync, so their ids are available in
            // the list afterwards.
            await _context.CariHareketleri.AddRangeAsync(hareketler);
            await _context.SaveChangesAsync();

            // The event and the response use the first movement's id and type but the full total.
            // The closing balance is the pre-collection balance minus that total; for example, 400
            // minus 150 gives 250.
            var ilk = hareketler[0];
            await _olayYayinServisi.YayinlaAsync(
                OlayKanal.Pos,
                "CariHareket",
                ilk.Id,
                "CariHareketiOlustu",
                new
                {
                    hareketId = ilk.Id,
                    cariId = ilk.CariId,
                    tur = ilk.Tur,
                    tutar = toplam,
                    kapanisBakiyesi = bakiye - toplam
                });

            status.Result = new CariHareketRes
            {
                Id = ilk.Id,
                CariId = ilk.CariId,
                Tur = ilk.Tur,
                Tutar = toplam,
                YuruyenBakiye = bakiye - toplam,
                OdemeTipiAdi = odemeTipi.Ad,
                Aciklama = aciklama,
                HareketTarihi = tarih
            };

            return status;
        }

        /// <summary>
        /// Cari ekstre özeti: borç ve tahsilat toplamları, vade yaşlandırması, limit durumu.
        /// Yaşlandırma tahsilat önce en eski borçlara uygulanarak hesaplanır (FIFO).
        /// </summary>
        private static CariBakiyeRes OzetKur(Cari cari, IReadOnlyCollection<CariHareketRes> hareketler)
        {
            // The totals are computed in memory from the statement lines rather than by a new
            // query.
            var borcToplami = hareketler.Where(h => h.Tur == CariHareketTuru.Borc).Sum(h => h.Tutar);
            var tahsilatToplami = hareketler.Where(h => h.Tur == CariHareketTuru.Tahsilat).Sum(h => h.Tutar);

            var bakiye = new CariBakiyeRes
            {
                CariId = cari.Id,
                Ad = cari.Ad,
                Telefon = cari.Telefon,
                Kod = cari.Kod,
                AcilisBakiyesi = cari.AcilisBakiyesi,
                RiskLimiti = cari.RiskLimiti,
                VadeGunu = cari.VadeGunu,
                BorcToplami = borcToplami,
                TahsilatToplami = tahsilatToplami,
                Bakiye = cari.AcilisBakiyesi + borcToplami - tahsilatToplami,
                SonHareketTarihi = hareketler.Count == 0 ? null : hareketler.Max(h => h.HareketTarihi)
            };

            bakiye.LimitAsildiMi = bakiye.RiskLimiti > decimal.Zero && bakiye.Bakiye > bakiye.RiskLimiti;
            // Only debit lines are aged, against the collection total just computed for this
            // summary.
            YaslandirmayiHesapla(bakiye, hareketler
                .Where(h => h.Tur == CariHareketTuru.Borc)
                .Select(h => (h.Tutar, h.HareketTarihi))
                .ToList());

            return bakiye;
        }

        /// <summary>
        /// Ödenmemiş bakiyeyi (tahsilatlar önce en eski borçlara uygulanmış sayılır) vadeye göre
        /// 0-30 / 31-60 / 61-90 / 90+ gün aralıklarına böler.
        /// </summary>
        private static void YaslandirmayiHesapla(
            CariBakiyeRes bakiye,
            IReadOnlyCollection<(decimal Tutar, DateTime HareketTarihi)> borclar)
        {
            // Collections are treated as one pool that is used up by the oldest debits first.
            // Example: collections of 150 against debits of 100 (older) and 80 clear the first and
            // leave 30 of the second to age.
            var tahsilatBakiyesi = bakiye.TahsilatToplami;
            var bugun = DateTime.UtcNow.Date;

            foreach (var borc in borclar.OrderBy(b => b.HareketTarihi))
            {
                var kalan = borc.Tutar;
                if (tahsilatBakiyesi > decimal.Zero)
                {
                    var dusulen = Math.Min(tahsilatBakiyesi, kalan);
                    tahsilatBakiyesi -= dusulen;
                    kalan -= dusulen;
                }

                // A debit fully covered by collections adds nothing to any bucket.
                if (kalan <= decimal.Zero)
                {
                    continue;
                }

                // The due date is the movement date plus the account's term days, and lateness is
                // counted against today's UTC date. Example: a debit 50 days old with a 30-day
                // term is 20 days late.
                var vadeBitis = borc.HareketTarihi.Date.AddDays(bakiye.VadeGunu);
                var gecikmeGunu = (bugun - vadeBitis).Days;

                // Only positive lateness counts as overdue, and GecikmeGunu keeps the largest
                // delay seen.
                if (gecikmeGunu > 0)
                {
                    bakiye.VadesiGecenTutar += kalan;
                    bakiye.GecikmeGunu = Math.Max(bakiye.GecikmeGunu, gecikmeGunu);
                }

                // Amounts not yet due (zero or negative lateness) fall into the 0-30 bucket as
                // well. Example: 45 days late goes to the 31-60 bucket.
                if (gecikmeGunu <= 30)
                {
                    bakiye.Yaslandirma030 += kalan;
                }
                else if (gecikmeGunu <= 60)
                {
                    bakiye.Yaslandirma3160 += kalan;
                }
                else if (gecikmeGunu <= 90)
                {
                    bakiye.Yaslandirma6190 += kalan;
                }
                else
                {
                    bakiye.Yaslandirma90Ustu += kalan;
                }
            }
        }

        private Task<Guid?> AcikKasaOturumuGetirAsync()
        {
            // With several open sessions the query has no ordering, so which id is returned is not
            // fixed.
            return _context.KasaOturumlari
                .Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted)
                .Select(s => (Guid?)s.Id)
                .FirstOrDefaultAsync();
        }

        /// <summary>
        /// The balance is the opening balance plus debits minus all other movement types. An
        /// account that is not found yields an opening value of 0.
        /// </summary>
        private async Task<decimal> BakiyeHesaplaAsync(Guid cariId)
        {
            var hareketler = await _context.CariHareketleri
                .Where(w => w.CariId == cariId && !w.RowIsDeleted)
                .Select(s => new { s.Tur, s.Tutar })
                .ToListAsync();

            var acilis = await _context.Cariler
                .Where(w => w.Id == cariId)
                .Select(s => s.AcilisBakiyesi)
                .FirstOrDefaultAsync();

            return acilis + hareketler.Sum(h => h.Tur == CariHareketTuru.Borc ? h.Tutar : -h.Tutar);
        }
    }
}
