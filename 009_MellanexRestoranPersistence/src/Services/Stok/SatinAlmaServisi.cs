/*
 * Manages purchase orders through RestoranDbContext: it lists and summarizes orders, creates and
 * edits draft orders, moves orders between statuses, and records deliveries inside a database
 * transaction. Each write loads the order and its non-deleted lines with SiparisiBulAsync,
 * validates, changes the tracked entities and calls SaveChangesAsync. It then publishes an event
 * and re-reads the order through GetirAsync, so callers get the same DTO as a plain fetch.
 * Validation failures do not throw; they return a MellanexResultDto that carries an HTTP status
 * and a message. The header is applied before the lines because the line check compares each stock
 * item's depot with the depot the header has just set.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar.Stok;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Library.DTO.Common;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services.Stok;

/// <summary>
/// Satın alma siparişi süreci: oluştur, düzenle (yalnız taslak), tedarikçiye gönder,
/// mal kabulde teslim al, kapat ya da iptal et.
/// </summary>
public class SatinAlmaServisi : ISatinAlmaServisi
{
    /// <summary>
    /// Helper objects built per call (SerbestKalemCozucu, SatinAlmaTeslimIsleyici,
    /// AlimAnaliziOkuyucu) are given this same context instance.
    /// </summary>
    private readonly RestoranDbContext _context;
    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IOlayYayinServisi _olayYayinServisi;

    /// <summary>
    /// Gönderilmiş ama gelişini henüz tamamlamamış sipariş durumları.
    /// </summary>
    private static readonly SatinAlmaDurumu[] AcikDurumlar = { SatinAlmaDurumu.Gonderildi, SatinAlmaDurumu.KismenTeslimAlindi };

    public SatinAlmaServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi, IOlayYayinServisi olayYayinServisi)
    {
        _context = context;
        _aktifPersonelServisi = aktifPersonelServisi;
        _olayYayinServisi = olayYayinServisi;
    }

    /// <summary>
    /// A single "now" value drives both the overdue filter in Suz and Tamamla, so every row is
    /// judged against the same moment. Filtering, newest-first ordering and projection run in the
    /// query, and Tamamla runs in memory afterwards.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<SatinAlmaSiparisiRes>>> ListeleAsync(SatinAlmaSorgusu sorgu)
    {
        var simdi = DateTime.UtcNow;
        var ekranlar = await Suz(_context.SatinAlmaSiparisleri.Where(w => !w.RowIsDeleted), sorgu, simdi)
            .OrderByDescending(o => o.SiparisTarihi)
            .Select(SatinAlmaDtoSecimi.Siparis())
            .ToListAsync();
        return new MellanexResultDto<IEnumerable<SatinAlmaSiparisiRes>>
        {
            Result = ekranlar.Select(k => SatinAlmaDtoSecimi.Tamamla(k, simdi)).ToList()
        };
    }

    /// <summary>Açık, geciken, kısmen teslim edilmiş ve taslak siparişlerin sayı ve tutar özeti.</summary>
    public async Task<MellanexResultDto<SatinAlmaOzetiRes>> OzetAsync()
    {
        // Cancelled orders are left out in the query, and each order's delivered amount is summed
        // there from its non-deleted lines. Drafts are counted from this full list, while every
        // other figure uses only the open subset.
        var bugun = DateTime.UtcNow.Date;
        var acikSiparisler = await _context.SatinAlmaSiparisleri
            .Where(w => !w.RowIsDeleted && w.Durum != SatinAlmaDurumu.Iptal)
            .Select(s => new
            {
                s.Durum,
                s.ToplamTutar,
                s.BeklenenTeslimTarihi,
                Teslim = s.Satirlar.Where(w => !w.RowIsDeleted).Sum(t => t.TeslimAlinanTutar)
            })
            .ToListAsync();
        var acik = acikSiparisler.Where(w => AcikDurumlar.Contains(w.Durum)).ToList();
        return new MellanexResultDto<SatinAlmaOzetiRes>
        {
            Result = new SatinAlmaOzetiRes
            {
                AcikSiparis = acik.Count,
                GecikenSiparis = acik.Count(w => w.BeklenenTeslimTarihi is { } t && t.Date < bugun),
                KismenTeslim = acik.Count(w => w.Durum == SatinAlmaDurumu.KismenTeslimAlindi),
                TaslakSiparis = acikSiparisler.Count(w => w.Durum == SatinAlmaDurumu.Taslak),
                AcikTutar = acik.Sum(s => s.ToplamTutar),
                BekleyenTutar = acik.Sum(s => Math.Max(0m, s.ToplamTutar - s.Teslim))
            }
        };
    }

    public async Task<MellanexResultDto<SatinAlmaSiparisiRes>> GetirAsync(Guid id)
    {
        var sonuc = new MellanexResultDto<SatinAlmaSiparisiRes>();
        var siparis = await _context.SatinAlmaSiparisleri
            .Where(w => w.Id == id && !w.RowIsDeleted)
            .Select(SatinAlmaDtoSecimi.Siparis())
            .FirstOrDefaultAsync();
        if (siparis == null)
        {
            return sonuc.Set(HttpStatusCode.NotFound, "Satın alma siparişi bulunamadı.");
        }
        sonuc.Result = SatinAlmaDtoSecimi.Tamamla(siparis, DateTime.UtcNow);
        return sonuc;
    }

    public async Task<MellanexResultDto<SatinAlmaSiparisiRes>> OlusturAsync(SatinAlmaSiparisiReq req)
    {
        // The branch and the creating staff member come from the active staff record, not from the
        // request.
        var personel = await _aktifPersonelServisi.GetirAsync();
        if (personel == null)
        {
            return Hata(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }
        var siparis = new SatinAlmaSiparisi
        {
            SubeId = personel.SubeId,
            OlusturanPersonelId = personel.Id,
            SiparisTarihi = DateTime.UtcNow
        };
        // The order number is taken before validation, so it depends only on how many orders the
        // branch already has today.
        siparis.SiparisNo = await SiparisNoUretAsync(personel.SubeId);
        // The header must run first because SatirlariUygulaAsync checks each stock item against
        // siparis.DepoId.
        if (await BasligiUygulaAsync(siparis, req) is { } hataBasligi)
        {
            return Hata(HttpStatusCode.BadRequest, hataBasligi);
        }
        if (await SatirlariUygulaAsync(siparis, req.Satirlar) is { } hataSatir)
        {
            return Hata(HttpStatusCode.BadRequest, hataSatir);
        }
        // On the error paths above the order is never added, and this method calls
        // SaveChangesAsync only here.
        await _context.SatinAlmaSiparisleri.AddAsync(siparis);
        await _context.SaveChangesAsync();
        return await YayinlaVeGetirAsync(siparis, "SatinAlmaGuncellendi");
    }

    /// <summary>Yalnız taslak sipariş düzenlenir; başlık ve kalemler baştan kurulur.</summary>
    public async Task<MellanexResultDto<SatinAlmaSiparisiRes>> GuncelleAsync(Guid id, SatinAlmaSiparisiReq req)
    {
        var siparis = await SiparisiBulAsync(id);
        if (siparis == null)
        {
            return Hata(HttpStatusCode.NotFound, "Satın alma siparişi bulunamadı.");
        }
        // DuzenlenebilirMi decides which statuses allow editing. Lines are then rebuilt from
        // scratch instead of being merged with the existing ones.
        if (!SatinAlmaHesaplayici.DuzenlenebilirMi(siparis.Durum))
        {
            return Hata(HttpStatusCode.Conflict, "Yalnız taslak sipariş düzenlenebilir.");
        }
        // The old lines are marked for removal and the collection is emptied before the new lines
        // are validated. If validation fails, this method returns without calling
        // SaveChangesAsync.
        _context.SatinAlmaSiparisSatirlari.RemoveRange(siparis.Satirlar.Where(w => !w.RowIsDeleted));
        siparis.Satirlar.Clear();
        if (await BasligiUygulaAsync(siparis, req) is { } hataBasligi)
        {
            return Hata(HttpStatusCode.BadRequest, hataBasligi);
        }
        if (await SatirlariUygulaAsync(siparis, req.Satirlar) is { } hataSatir)
        {
            return Hata(HttpStatusCode.BadRequest, hataSatir);
        }
        await _context.SaveChangesAsync();
        return await YayinlaVeGetirAsync(siparis, "SatinAlmaGuncellendi");
    }

    /// <summary>
    /// The send date is stamped only after DurumDegistirAsync has accepted the transition.
    /// </summary>
    public Task<MellanexResultDto<SatinAlmaSiparisiRes>> GonderAsync(Guid id) => DurumDegistirAsync(
        id,
        SatinAlmaDurumu.Gonderildi,
        siparis => siparis.GonderimTarihi = DateTime.UtcNow);

    /// <summary>
    /// Closing and cancelling share Sonlandir, which records the closing time and the trimmed
    /// reason; only the target status differs.
    /// </summary>
    public Task<MellanexResultDto<SatinAlmaSiparisiRes>> KapatAsync(Guid id, SatinAlmaKapatReq req) => DurumDegistirAsync(
        id,
        SatinAlmaDurumu.Kapandi,
        siparis => Sonlandir(siparis, req.Neden));

    public Task<MellanexResultDto<SatinAlmaSiparisiRes>> IptalEtAsync(Guid id, SatinAlmaKapatReq req) => DurumDegistirAsync(
        id,
        SatinAlmaDurumu.Iptal,
        siparis => Sonlandir(siparis, req.Neden));

    /// <summary>
    /// Teslim edilen malı tek bir veritabanı işlemi içinde işler; hata dönerse
    /// işlem onaylanmaz ve hiçbir değişiklik kaydedilmez.
    /// </summary>
    public async Task<MellanexResultDto<SatinAlmaSiparisiRes>> TeslimAlAsync(Guid id, SatinAlmaTeslimReq req)
    {
        // Only the staff id is needed here, because the delivery handler records who received the
        // goods.
        var personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId == null)
        {
            return Hata(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }
        var siparis = await SiparisiBulAsync(id);
        if (siparis == null)
        {
            return Hata(HttpStatusCode.NotFound, "Satın alma siparişi bulunamadı.");
        }
        // The transaction starts after the order is loaded. On an early error return, await using
        // disposes it uncommitted, so EF Core rolls it back.
        await using var islem = await _context.Database.BeginTransactionAsync();
        var isleyici = new SatinAlmaTeslimIsleyici(_context);
        // IsleAsync returns a nullable (status, message) pair, where null means success.
        if (await isleyici.IsleAsync(siparis, req, personelId.Value) is var hata && hata != null)
        {
            return Hata(hata.Value.Item1, hata.Value.Item2);
        }
        // Changes are saved inside the transaction, committed, and only then published.
        await _context.SaveChangesAsync();
        await islem.CommitAsync();
        return await YayinlaVeGetirAsync(siparis, "SatinAlmaTeslimAlindi");
    }

    /// <summary>Sorgudaki ölçütlere göre alım analizini okur.</summary>
    public async Task<MellanexResultDto<AlimAnaliziRes>> AlimAnaliziAsync(AlimAnaliziSorgusu sorgu)
    {
        var sonuc = new MellanexResultDto<AlimAnaliziRes>();
        // The current UTC time is passed in so the reader uses one reference moment for the whole
        // analysis.
        var analiz = await new AlimAnaliziOkuyucu(_context).OkuAsync(sorgu, DateTime.UtcNow);
        sonuc.Result = analiz;
        return sonuc;
    }

    /// <summary>
    /// Each filter is applied only when its criterion is set. The start date is inclusive from
    /// midnight, and the end date is exclusive at midnight of the following day, so an end date of
    /// the 15th at any hour still includes all of the 15th.
    /// </summary>
    private static IQueryable<SatinAlmaSiparisi> Suz(IQueryable<SatinAlmaSiparisi> sorgu, SatinAlmaSorgusu suzgec, DateTime simdi)
    {
        if (suzgec.Durum is { } durum)
        {
            sorgu = sorgu.Where(w => w.Durum == durum);
        }
        if (suzgec.TedarikciId is { } tedarikci)
        {
            sorgu = sorgu.Where(w => w.TedarikciId == tedarikci);
        }
        if (suzgec.BaslangicTarihi is { } bas)
        {
            sorgu = sorgu.Where(w => w.SiparisTarihi >= bas.Date);
        }
        if (suzgec.BitisTarihi is { } bit)
        {
            sorgu = sorgu.Where(w => w.SiparisTarihi < bit.Date.AddDays(1));
        }
        // Asking for overdue orders implies the open-status filter, even when YalnizAciklar is
        // false.
        if (suzgec.YalnizAciklar || suzgec.YalnizGecikenler)
        {
            sorgu = sorgu.Where(w => AcikDurumlar.Contains(w.Durum));
        }
        if (suzgec.YalnizGecikenler)
        {
            // This is the same strict "before today" rule that OzetAsync uses, but it is computed
            // from the caller's "now" value.
            sorgu = sorgu.Where(w => w.BeklenenTeslimTarihi != null && w.BeklenenTeslimTarihi < simdi.Date);
        }
        return sorgu;
    }

    /// <summary>
    /// İzinli geçişlerden biriyse siparişi hedef duruma taşır; değilse çakışma döner.
    /// </summary>
    private async Task<MellanexResultDto<SatinAlmaSiparisiRes>> DurumDegistirAsync(Guid id, SatinAlmaDurumu hedef, Action<SatinAlmaSiparisi> uygula)
    {
        // The status is set before the callback runs, so the callback sees the new status, and
        // both changes are saved together.
        var siparis = await SiparisiBulAsync(id);
        if (siparis == null)
        {
            return Hata(HttpStatusCode.NotFound, "Satın alma siparişi bulunamadı.");
        }
        // GecisGecerliMi is the only gate on the transition; GonderAsync, KapatAsync and
        // IptalEtAsync all depend on it.
        if (!SatinAlmaHesaplayici.GecisGecerliMi(siparis.Durum, hedef))
        {
            return Hata(HttpStatusCode.Conflict, "Sipariş bu durumdan istenen duruma geçemez.");
        }
        siparis.Durum = hedef;
        uygula(siparis);
        await _context.SaveChangesAsync();
        return await YayinlaVeGetirAsync(siparis, "SatinAlmaGuncellendi");
    }

    private static void Sonlandir(SatinAlmaSiparisi siparis, string neden)
    {
        siparis.KapanisTarihi = DateTime.UtcNow;
        siparis.KapanisNedeni = neden.Trim();
    }

    /// <summary>Başlık kuralları: tedarikçi bulunur olmalı; depo girilmemişse şubenin merkez deposu kullanılır.</summary>
    private async Task<string?> BasligiUygulaAsync(SatinAlmaSiparisi siparis, SatinAlmaSiparisiReq req)
    {
        // Fields are assigned only after both checks pass, so a failed header leaves the order
        // unchanged.
        if (!await _context.Tedarikciler.AnyAsync(w => w.Id == req.TedarikciId && !w.RowIsDeleted))
        {
            return "Tedarikçi bulunamadı.";
        }
        // When no depot is given, the branch's central depot is used, and the request fails if the
        // branch has none.
        var depoId = req.DepoId ?? await MerkezDepoAsync(siparis.SubeId);
        if (depoId == null)
        {
            return "Depo bulunamadı.";
        }
        siparis.TedarikciId = req.TedarikciId;
        siparis.DepoId = depoId.Value;
        siparis.BeklenenTeslimTarihi = req.BeklenenTeslimTarihi;
        siparis.Aciklama = string.IsNullOrWhiteSpace(req.Aciklama) ? null : req.Aciklama.Trim();
        return null;
    }

    private async Task<string?> SatirlariUygulaAsync(SatinAlmaSiparisi siparis, List<SatinAlmaSatiriReq> satirlar)
    {
        // An empty line list is rejected before any lookup.
        if (satirlar.Count == 0)
        {
            return "Siparişe en az bir kalem ekleyin.";
        }
        // The resolver receives the order and the request lines before any StokKalemId is read.
        // The later steps use StokKalemId! and assume every line has an id by then.
        await new SerbestKalemCozucu(_context).CozAsync(siparis, satirlar);
        // With Distinct, lines that share a stock item collapse to one. For example, three lines
        // with ids A, A and B give a count of 2, which differs from 3, so the request fails.
        if (satirlar.Select(s => s.StokKalemId).Distinct().Count() != satirlar.Count)
        {
            return "Aynı stok kalemi siparişte birden çok kez geçiyor.";
        }
        var kimlikler = satirlar.Select(s => s.StokKalemId!.Value).ToList();
        // Stock items already tracked locally are found even if they are not saved yet. Database
        // rows, read with deleted ones excluded, then overwrite the local entries with the same
        // id.
        var kalemler = _context.StokKalemleri.Local
            .Where(w => kimlikler.Contains(w.Id))
            .ToDictionary(k => k.Id);
        foreach (var kalem in await _context.StokKalemleri.Where(w => kimlikler.Contains(w.Id) && !w.RowIsDeleted).ToListAsync())
        {
            kalemler[kalem.Id] = kalem;
        }
        // An id that was found neither locally nor in the database shrinks the dictionary. For
        // example, three lines with only two items found give 2 against 3, so the request fails.
        if (kalemler.Count != satirlar.Count)
        {
            return "Stok kalemi bulunamadı.";
        }
        if (kalemler.Values.Any(k => k.DepoId != siparis.DepoId))
        {
            return "Stok kalemi siparişin deposunda değil.";
        }
        foreach (var kalem in satirlar)
        {
            siparis.Satirlar.Add(new SatinAlmaSiparisSatiri
            {
                StokKalemId = kalem.StokKalemId!.Value,
                Miktar = kalem.Miktar,
                BirimFiyat = kalem.BirimFiyat
            });
        }
        // The total is computed from the request's quantities and unit prices, the same values
        // copied into the lines.
        siparis.ToplamTutar = SatinAlmaHesaplayici.Toplam(satirlar.Select(s => (s.Miktar, s.BirimFiyat)));
        return null;
    }

    /// <summary>
    /// Global query filters are bypassed, so deleted depots are excluded explicitly here. When a
    /// branch has several central depots, the first row returned is used.
    /// </summary>
    private Task<Guid?> MerkezDepoAsync(Guid subeId) => _context.Depolar.IgnoreQueryFilters()
        .Where(w => w.SubeId == subeId && w.MerkezMi && !w.RowIsDeleted)
        .Select(s => (Guid?)s.Id)
        .FirstOrDefaultAsync();

    /// <summary>
    /// Today's orders for the branch are counted with global filters ignored, and the count is
    /// incremented by one. For example, four earlier orders today give sequence 5.
    /// </summary>
    private async Task<string> SiparisNoUretAsync(Guid subeId)
    {
        var bugun = DateTime.UtcNow.Date;
        var sayi = await _context.SatinAlmaSiparisleri.IgnoreQueryFilters()
            .CountAsync(w => w.SubeId == subeId && w.SiparisTarihi >= bugun && w.SiparisTarihi < bugun.AddDays(1));
        return SatinAlmaHesaplayici.SiparisNo(bugun, sayi + 1);
    }

    /// <summary>
    /// The filtered Include loads only non-deleted lines. The returned order is tracked, so the
    /// edits made by callers are saved by SaveChangesAsync.
    /// </summary>
    private Task<SatinAlmaSiparisi?> SiparisiBulAsync(Guid id) => _context.SatinAlmaSiparisleri
        .Include(i => i.Satirlar.Where(w => !w.RowIsDeleted))
        .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

    private async Task<MellanexResultDto<SatinAlmaSiparisiRes>> YayinlaVeGetirAsync(SatinAlmaSiparisi siparis, string olayTipi)
    {
        // The event carries only the id, branch, status and number of the order, and is sent on
        // the session channel after the changes are saved.
        await _olayYayinServisi.YayinlaAsync(OlayKanal.Oturum, "SatinAlmaSiparisi", siparis.Id, olayTipi, new
        {
            siparis.Id,
            siparis.SubeId,
            siparis.Durum,
            siparis.SiparisNo
        });
        return await GetirAsync(siparis.Id);
    }

    /// <summary>
    /// Every failure path of the order endpoints builds its result here, which leaves Result unset.
    /// </summary>
    private static MellanexResultDto<SatinAlmaSiparisiRes> Hata(HttpStatusCode kod, string mesaj) => new MellanexResultDto<SatinAlmaSiparisiRes>().Set(kod, mesaj);
}
