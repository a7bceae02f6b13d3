/*
 * Builds a live summary of every open cash-register session that has a device assigned, together
 * with totals across all of them. It first loads the open sessions. If there are none, it returns
 * at once. Otherwise it batch-loads branch names, device names, payments, debt movements, bills
 * and staff sessions for those sessions. Then it computes each register's totals in memory, adds
 * one row per session to res.Kasalar, and finally sums those rows into the overall figures.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class KasaOturumServisi : MellanexService<RestoranDbContext, KasaOturum, KasaOturumAcReq, KasaOturumRes>,
    IKasaOturumServisi
{
    /// <summary>
    /// Tum acik kasalarin anlik ozeti (NAKIT / KART / DIGER ayrimi ile).
    ///
    /// Yonetici o an acik olan her kasayi tek noktadan gorur; sube + cihaz + kasiyer
    /// bilgisi ile birlikte o ana kadarki odeme dagilimi (NAKIT / KART / DIGER / CARI)
    /// listelenir. Ayrica tum acik kasalarin toplamlari birlestirilip sunulur.
    /// </summary>
    public async Task<MellanexResultDto<KasaAnlikOzetRes>> AnlikDurumGetirAsync()
    {
        // The wrapper gets its Result set on both return paths: the empty one and the full one.
        var sonuc = new MellanexResultDto<KasaAnlikOzetRes>();

        // Only open, not soft-deleted sessions with a CihazId are kept, so a session without a
        // device never appears. Ordering by opening time fixes the order of res.Kasalar. The
        // opener's name is concatenated inside the query and stays null when there is no linked
        // staff record.
        var acikKasalar = await Table
            .Where(w =>
                w.Durum == KasaOturumDurum.Acik
                && !w.RowIsDeleted
                && w.CihazId != null)
            .OrderBy(o => o.AcilisTarihi)
            .Select(s => new
            {
                s.Id,
                s.SubeId,
                s.CihazId,
                s.Modul,
                s.AcanPersonelId,
                AcanPersonelAdi = s.AcanPersonel != null
                    ? s.AcanPersonel.Ad + " " + s.AcanPersonel.Soyad
                    : null,
                s.AcilisTarihi,
                s.AcilisTutari
            })
            .ToListAsync();

        // AcikKasaSayisi is taken from the session count before any per-session work, so it
        // matches the number of rows added later.
        var res = new KasaAnlikOzetRes
        {
            AcikKasaSayisi = acikKasalar.Count
        };

        // With no open sessions, the result carries a zero count and default totals, and none of
        // the lookup queries below run.
        if (acikKasalar.Count == 0)
        {
            sonuc.Result = res;
            return sonuc;
        }

        // Alt navigation property'leri IgnoreQueryFilters ile cozuyoruz
        // (Sube/Cihaz/Personel adlarini listede gostermek icin).
        var oturumIdleri = acikKasalar.Select(s => s.Id).ToList();
        // Distinct keeps the Contains lists that feed the lookup queries short.
        var subeIdleri = acikKasalar.Select(s => s.SubeId).Distinct().ToList();
        var personelIdleri = acikKasalar.Select(s => s.AcanPersonelId).Distinct().ToList();

        // IgnoreQueryFilters lets a branch excluded by a global filter still supply its name. The
        // dictionary maps Id to Ad for the TryGetValue lookup in the loop.
        var subeler = await _context.Subeler
            .IgnoreQueryFilters()
            .Where(w => subeIdleri.Contains(w.Id))
            .ToDictionaryAsync(k => k.Id, v => v.Ad);

        // Gathers the non-null device ids of the open sessions for the device-name lookup.
        var cihazIdleri = acikKasalar.Where(w => w.CihazId.HasValue)
                                     .Select(s => s.CihazId.Value)
                                     .Distinct()
                                     .ToList();
        // Device names are loaded with filters ignored, like branches. A device missing here falls
        // back to the staff session's device name in the loop.
        var cihazlar = await _context.Cihazlar
            .IgnoreQueryFilters()
            .Where(w => cihazIdleri.Contains(w.Id))
            .ToDictionaryAsync(k => k.Id, v => v.Ad);

        // Acik oturumlara ait tum odemeler tek sorguda.
        var odemeler = await _context.Odemeler
            .Where(w => !w.RowIsDeleted
                     && w.Adisyon != null
                     && oturumIdleri.Contains(w.Adisyon.KasaOturumId))
            .Select(s => new
            {
                KasaOturumId = s.Adisyon!.KasaOturumId,
                s.Tutar,
                s.OdemeTipiId,
                OdemeTipiAdi = s.OdemeTipi != null ? s.OdemeTipi.Ad : null,
                NakitMi = s.OdemeTipi != null && s.OdemeTipi.NakitMi,
                CariMi = s.OdemeTipi != null && s.OdemeTipi.CariMi,
                Tur = s.OdemeTipi != null ? s.OdemeTipi.Tur : OdemeTuru.Nakit
            })
            .ToListAsync();

        // Cari/Veresiye hareketleri odeme tablosundan bagimsiz tutuluyor -> ayri toplanir
        var cariHareketleri = await _context.CariHareketleri
            .Where(w => !w.RowIsDeleted
                     && w.Tur == CariHareketTuru.Borc
                     && w.KasaOturumId != null
                     && oturumIdleri.Contains(w.KasaOturumId.Value))
            .Select(s => new
            {
                KasaOturumId = s.KasaOturumId!.Value,
                s.Tutar,
                NakitMi = s.OdemeTipi != null && s.OdemeTipi.NakitMi
            })
            .ToListAsync();

        // Oturumlara ait adisyonlar
        var adisyonlar = await _context.Adisyonlar
            .Where(w => !w.RowIsDeleted && oturumIdleri.Contains(w.KasaOturumId))
            .Select(s => new { KasaOturumId = s.KasaOturumId, Durum = s.Durum })
            .ToListAsync();

        // Personel cihaz/son gorulme (kasa-cihaz eslemesi ve cevrimici gostergesi).
        var personelOturumlari = await _context.PersonelOturumlari
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted
                     && w.KapanisTarihi == null
                     && personelIdleri.Contains(w.PersonelId))
            .Select(s => new
            {
                s.PersonelId,
                s.SonIstekTarihi,
                CihazAdi = s.Cihaz != null ? s.Cihaz.Ad : null
            })
            .ToListAsync();

        // A staff session counts as online when its last request is no older than three minutes
        // before the current UTC time.
        var cevrimiciSinir = DateTime.UtcNow.AddMinutes(-3);

        // Each iteration filters the full in-memory lists by session id, so the work grows with
        // sessions times rows.
        foreach (var oturum in acikKasalar)
        {
            var oturumOdemeleri = odemeler.Where(w => w.KasaOturumId == oturum.Id).ToList();
            var oturumCariHareketleri = cariHareketleri.Where(w => w.KasaOturumId == oturum.Id).ToList();
            var oturumAdisyonlari = adisyonlar.Where(w => w.KasaOturumId == oturum.Id).ToList();

            // Cash is non-debt payments of a cash type plus debt movements of a cash type. For
            // example, a 100 cash payment and a 40 cash movement give 140.
            var nakitToplam = oturumOdemeleri.Where(w => w.NakitMi && !w.CariMi).Sum(s => s.Tutar) +
                              oturumCariHareketleri.Where(w => w.NakitMi).Sum(s => s.Tutar);
            // Card counts non-debt payments whose type is credit card or bank transfer.
            var kartToplam = oturumOdemeleri.Where(w => !w.CariMi
                                                      && (w.Tur == OdemeTuru.KrediKarti || w.Tur == OdemeTuru.HavaleEft))
                                            .Sum(s => s.Tutar);
            // Veresiye/Hesaba Yaz: kasaya fiziksel para girmez, ciro olarak ayri kartta gosterilir.
            var cariToplam = oturumOdemeleri.Where(w => w.CariMi).Sum(s => s.Tutar);
            // Other is everything not already counted as cash, card or debt, plus non-cash debt
            // movements. For example, payments of 100 cash, 50 card, 30 debt and 20 of another
            // type, with a 40 non-cash movement, give 200 − 100 − 50 − 30 + 40 = 60. A negative
            // result is clamped to zero when it is stored.
            var digerToplam = oturumOdemeleri.Sum(s => s.Tutar)
                              - oturumOdemeleri.Where(w => w.NakitMi && !w.CariMi).Sum(s => s.Tutar)
                              - kartToplam - cariToplam
                              + oturumCariHareketleri.Where(w => !w.NakitMi).Sum(s => s.Tutar);

            // Builds one row per payment type with its amount and transaction count, largest
            // first. Debt movements are not included here.
            var odemeTipleri = oturumOdemeleri
                .GroupBy(g => new { g.OdemeTipiId, g.OdemeTipiAdi, g.NakitMi })
                .Select(g => new KasaOdemeTipiToplamiRes
                {
                    OdemeTipiId = g.Key.OdemeTipiId,
                    Ad = g.Key.OdemeTipiAdi,
                    Tutar = g.Sum(s => s.Tutar),
                    IslemSayisi = g.Count(),
                    NakitMi = g.Key.NakitMi
                })
                .OrderByDescending(o => o.Tutar)
                .ToList();

            // Takes the opener's open staff session with the latest request time. This gives the
            // online flag, the last request time and a fallback device name.
            var cihazSatiri = personelOturumlari
                .Where(w => w.PersonelId == oturum.AcanPersonelId)
                .OrderByDescending(o => o.SonIstekTarihi)
                .FirstOrDefault();

            // TahsilatToplami includes debt payments and all debt movements. BeklenenNakit, by
            // contrast, is only the opening float plus the cash total.
            res.Kasalar.Add(new KasaAnlikDurumRes
            {
                KasaOturumId = oturum.Id,
                SubeId = oturum.SubeId,
                SubeAdi = subeler.TryGetValue(oturum.SubeId, out var sn) ? sn : null,
                CihazId = oturum.CihazId,
                CihazAdi = oturum.CihazId.HasValue && cihazlar.TryGetValue(oturum.CihazId.Value, out var cn)
                    ? cn
                    : cihazSatiri?.CihazAdi,
                CihazCevrimiciMi = cihazSatiri is not null && cihazSatiri.SonIstekTarihi >= cevrimiciSinir,
                SonIstekTarihi = cihazSatiri?.SonIstekTarihi,
                Modul = oturum.Modul,
                AcanPersonelId = oturum.AcanPersonelId,
                AcanPersonelAdi = oturum.AcanPersonelAdi,
                AcilisTarihi = oturum.AcilisTarihi,
                AcilisTutari = oturum.AcilisTutari,
                NakitToplami = nakitToplam,
                KartToplami = kartToplam,
                // Math.Max ile negatif olamaz.
                DigerToplam = Math.Max(0m, digerToplam),
                CariToplam = cariToplam,
                // Cari/Veresiye parasi kasada yoktur; beklenen nakite
                // sayilmaz (sadece bilgi amacli ciro alaninda gorunur).
                BeklenenNakit = oturum.AcilisTutari + nakitToplam,
                TahsilatToplami = oturumOdemeleri.Sum(s => s.Tutar) + oturumCariHareketleri.Sum(s => s.Tutar),
                OdemeTipleri = odemeTipleri,
                AdisyonSayisi = oturumAdisyonlari.Count,
                AcikAdisyonSayisi = oturumAdisyonlari.Count(c => c.Durum == AdisyonDurum.Acik)
            });
        }

        // Tum acik kasalarin toplamlari
        res.ToplamNakit = res.Kasalar.Sum(s => s.NakitToplami);
        res.ToplamKart = res.Kasalar.Sum(s => s.KartToplami);
        res.ToplamDiger = res.Kasalar.Sum(s => s.DigerToplam);
        res.ToplamCari = res.Kasalar.Sum(s => s.CariToplam);
        // GenelToplam sums expected cash, meaning the floats plus cash, not the overall takings.
        // The overall takings are in GenelTahsilatToplami.
        res.GenelToplam = res.Kasalar.Sum(s => s.BeklenenNakit);
        res.GenelTahsilatToplami = res.Kasalar.Sum(s => s.TahsilatToplami);

        // Merges the per-register payment-type rows by id, name and cash flag, summing both the
        // amounts and the transaction counts, largest first.
        res.OdemeTipleri = res.Kasalar
            .SelectMany(s => s.OdemeTipleri)
            .GroupBy(g => new { g.OdemeTipiId, g.Ad, g.NakitMi })
            .Select(g => new KasaOdemeTipiToplamiRes
            {
                OdemeTipiId = g.Key.OdemeTipiId,
                Ad = g.Key.Ad,
                Tutar = g.Sum(s => s.Tutar),
                IslemSayisi = g.Sum(s => s.IslemSayisi),
                NakitMi = g.Key.NakitMi
            })
            .OrderByDescending(o => o.Tutar)
            .ToList();

        // All totals and lists are filled in before the result is attached.
        sonuc.Result = res;
        return sonuc;
    }
}
