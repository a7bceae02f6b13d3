/*
 * Stores double-entry accounting vouchers (MuhasebeFisi) with their lines through an EF Core
 * context, and builds accounting reports from them: trial balance, journal, general ledger,
 * official trial balance, period income statement, and period-closing vouchers. OlusturAsync and
 * GuncelleAsync reject vouchers with no lines or unequal rounded totals, then save the header and
 * all lines in one SaveChangesAsync. Most range reports pass their dates through Aralik and read
 * rows through DefterHareketleriAsync, and all of them skip soft-deleted vouchers. Account names
 * come from the chart-of-accounts dictionary built by HesapAdlariAsync and are resolved by
 * HesapAdiCozucu.Coz. Period closing is guarded by DonemKapaliMiAsync and writes its vouchers
 * inside a single database transaction.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Builds on the generic MellanexService base, supplying Table and the ToDto, ToEntityAsync,
/// AddValidAsync and Delete overrides at the end of the class; all queries and writes go through
/// the injected RestoranDbContext held in _context.
/// </summary>
public class MuhasebeFisiServisi : MellanexService<RestoranDbContext, MuhasebeFisi, MuhasebeFisiReq, MuhasebeFisiRes>, IMuhasebeFisiServisi
{
    /// <summary>
    /// Supplies the current staff id stamped on new and closing vouchers; a null id is stored as
    /// Guid.Empty.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;

    public MuhasebeFisiServisi(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IAktifPersonelServisi aktifPersonelServisi) : base(context, localizer)
    {
        _aktifPersonelServisi = aktifPersonelServisi;
    }

    /// <summary>
    /// Used by the base class and directly by YevmiyeAsync, DonemKapaliMiAsync and
    /// DefterHareketleriAsync.
    /// </summary>
    protected override DbSet<MuhasebeFisi> Table => _context.MuhasebeFisleri;

    public Task<MellanexResultDto<IEnumerable<MuhasebeFisiRes>>> GetAllAsync(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<MuhasebeFisiRes> queryOptions)
    {
        return GetODataResultAsync(queryOptions);
    }
    public Task<MellanexResultDto<MuhasebeFisiRes>> GetByIdAsync(Guid id)
    {
        // Soft-deleted vouchers are not found here; OlusturAsync and GuncelleAsync return through
        // this method, so callers receive the saved state re-read from the database.
        return GetFirstAsync(w => w.Id == id && !w.RowIsDeleted);
    }
    public async Task<MellanexResultDto<MuhasebeFisiRes>> OlusturAsync(MuhasebeFisiReq req)
    {
        var dto = new MellanexResultDto<MuhasebeFisiRes>();
        // With no lines the voucher is refused before any total is computed or any number is
        // generated.
        if (req.Satirlar.Count == 0)
            return dto.Set(System.Net.HttpStatusCode.BadRequest, "Fişte en az bir satır olmalıdır.");

        var borc = Yuvarla(req.Satirlar.Sum(s => s.Borc));
        var alacak = Yuvarla(req.Satirlar.Sum(s => s.Alacak));
        // A voucher whose debit and credit totals are both zero also counts as unbalanced.
        if (borc != alacak || borc == 0)
            return dto.Set(System.Net.HttpStatusCode.BadRequest, "Fiş dengesiz: toplam borç ile toplam alacak eşit olmalıdır.");

        var entity = new MuhasebeFisi
        {
            FisTuru = req.FisTuru,
            Tarih = DateTime.SpecifyKind(req.Tarih, DateTimeKind.Unspecified),
            Aciklama = req.Aciklama,
            BorcToplam = borc,
            AlacakToplam = alacak,
            PersonelId = await _aktifPersonelServisi.IdGetirAsync() ?? Guid.Empty,
        };
        // Generated after validation, so a rejected request does not count toward the numbering.
        entity.FisNo = await FisNoUretAsync();

        // Lines are added in Sira order, with Sira values copied as sent. Each HesapAdiCozAsync
        // call runs its own chart-of-accounts query, so this is one query per line.
        foreach (var s in req.Satirlar.OrderBy(s => s.Sira))
        {
            entity.Satirlar.Add(new MuhasebeFisSatiri
            {
                Sira = s.Sira,
                HesapKodu = s.HesapKodu,
                HesapAdi = await HesapAdiCozAsync(s.HesapKodu),
                Borc = s.Borc,
                Alacak = s.Alacak,
                Aciklama = s.Aciklama,
            });
        }

        // The header and its lines are inserted together by the single SaveChangesAsync that
        // follows.
        await _context.MuhasebeFisleri.AddAsync(entity);
        await _context.SaveChangesAsync();
        return await GetByIdAsync(entity.Id);
    }
    public async Task<MellanexResultDto<MuhasebeFisiRes>> GuncelleAsync(Guid id, MuhasebeFisiReq req)
    {
        var dto = new MellanexResultDto<MuhasebeFisiRes>();
        // Lines are loaded with the header so they can be removed below; without the Include the
        // old lines would stay attached to the voucher.
        var mevcut = await _context.MuhasebeFisleri.Include(f => f.Satirlar)
            .FirstOrDefaultAsync(f => f.Id == id && !f.RowIsDeleted);
        // Existence is checked before the body is validated, so a missing id gives NotFound even
        // when the request is also invalid.
        if (mevcut is null)
            return dto.Set(System.Net.HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        if (req.Satirlar.Count == 0)
            return dto.Set(System.Net.HttpStatusCode.BadRequest, "Fişte en az bir satır olmalıdır.");

        var borc = Yuvarla(req.Satirlar.Sum(s => s.Borc));
        var alacak = Yuvarla(req.Satirlar.Sum(s => s.Alacak));
        if (borc != alacak || borc == 0)
            return dto.Set(System.Net.HttpStatusCode.BadRequest, "Fiş dengesiz: toplam borç ile toplam alacak eşit olmalıdır.");

        // FisNo and PersonelId keep their original values on update; only the fields below change.
        mevcut.FisTuru = req.FisTuru;
        mevcut.Tarih = DateTime.SpecifyKind(req.Tarih, DateTimeKind.Unspecified);
        mevcut.Aciklama = req.Aciklama;
        mevcut.BorcToplam = borc;
        mevcut.AlacakToplam = alacak;
        // Old lines are hard-deleted and rebuilt from the request, so every line gets a new id.
        // Clear keeps the loaded collection in step with the deletions.
        _context.MuhasebeFisSatirlari.RemoveRange(mevcut.Satirlar);
        mevcut.Satirlar.Clear();

        foreach (var s in req.Satirlar.OrderBy(s => s.Sira))
        {
            mevcut.Satirlar.Add(new MuhasebeFisSatiri
            {
                Sira = s.Sira,
                HesapKodu = s.HesapKodu,
                HesapAdi = await HesapAdiCozAsync(s.HesapKodu),
                Borc = s.Borc,
                Alacak = s.Alacak,
                Aciklama = s.Aciklama,
            });
        }

        // One SaveChangesAsync applies the line deletions, the new lines and the header changes
        // together.
        await _context.SaveChangesAsync();
        return await GetByIdAsync(mevcut.Id);
    }
    public async Task<MellanexResultDto> SilAsync(Guid id)
    {
        var dto = new MellanexResultDto();
        // Lines are not loaded, because only the voucher's own flag is changed.
        var entity = await _context.MuhasebeFisleri.FirstOrDefaultAsync(f => f.Id == id && !f.RowIsDeleted);
        if (entity is null)
            return dto.Set(System.Net.HttpStatusCode.NotFound, "Kayıt bulunamadı.");

        // Soft delete marks only the voucher. Its lines keep RowIsDeleted false, but reports that
        // check the voucher exclude them.
        entity.RowIsDeleted = true;
        await _context.SaveChangesAsync();
        return dto;
    }
    /// <summary>
    /// Trial balance without a date range. Line names are taken from the stored lines, and the
    /// chart of accounts is used only when no usable name is stored.
    /// </summary>
    public async Task<MellanexResultDto<IEnumerable<MizanSatiriRes>>> MizanAsync()
    {
        // The trial balance covers all dates; lines of soft-deleted vouchers are left out.
        var ozet = await _context.MuhasebeFisSatirlari.AsNoTracking().Where(s => !s.RowIsDeleted && !s.Fis!.RowIsDeleted)
            .GroupBy(s => s.HesapKodu)
            .Select(g => new MizanSatiriRes
            {
                HesapKodu = g.Key,
                HesapAdi = g.Select(x => x.HesapAdi).FirstOrDefault(),
                BorcToplam = g.Sum(x => x.Borc),
                AlacakToplam = g.Sum(x => x.Alacak),
            })
            .OrderBy(x => x.HesapKodu)
            .ToListAsync();

        // Loaded once and used only as a fallback for accounts whose stored line name is blank.
        var adlar = await HesapAdlariAsync();
        foreach (var satir in ozet)
        {
            // A positive balance leans to the debit side. Example: debit 500 and credit 200 give
            // 300; debit 200 and credit 500 give -300.
            satir.Bakiye = satir.BorcToplam - satir.AlacakToplam;
            if (string.IsNullOrWhiteSpace(satir.HesapAdi))
                satir.HesapAdi = HesapAdiCozucu.Coz(adlar, satir.HesapKodu);
        }
        return new MellanexResultDto<IEnumerable<MizanSatiriRes>> { Result = ozet };
    }

    /// <summary>Tarihe göre sıralı fişler ve içindeki satırlar; seçilen tarih aralığına göre.</summary>
    public async Task<MellanexResultDto<YevmiyeRaporRes>> YevmiyeAsync(DateTime baslangic, DateTime bitis)
    {
        // bit is exclusive (the day after the later date, at midnight), so the filter below uses
        // f.Tarih < bit.
        var (bas, bit) = Aralik(baslangic, bitis);
        // The filtered Include keeps only non-deleted lines. Vouchers with the same date are
        // ordered by FisNo as strings.
        var fisler = await Table.AsNoTracking()
            .Where(f => !f.RowIsDeleted && f.Tarih >= bas && f.Tarih < bit)
            .Include(f => f.Satirlar.Where(s => !s.RowIsDeleted))
            .OrderBy(f => f.Tarih).ThenBy(f => f.FisNo)
            .ToListAsync();

        // The grand totals add up the stored header totals, not the line amounts. BaslangicTarihi
        // is the normalized, date-only start, while BitisTarihi is the later input exactly as
        // given, time included; the other range reports follow the same pattern.
        var rapor = new YevmiyeRaporRes
        {
            BaslangicTarihi = bas,
            BitisTarihi = baslangic > bitis ? baslangic : bitis,
            GenelBorc = fisler.Sum(f => f.BorcToplam),
            GenelAlacak = fisler.Sum(f => f.AlacakToplam),
            Kayitlar = fisler.Select(f => new YevmiyeKaydiRes
            {
                FisId = f.Id,
                FisNo = f.FisNo,
                Tarih = f.Tarih,
                FisTuru = f.FisTuru.ToString(),
                Aciklama = f.Aciklama,
                BorcToplam = f.BorcToplam,
                AlacakToplam = f.AlacakToplam,
                Satirlar = f.Satirlar.OrderBy(s => s.Sira).Select(s => new YevmiyeSatiriRes
                {
                    Sira = s.Sira,
                    HesapKodu = s.HesapKodu,
                    HesapAdi = s.HesapAdi,
                    Borc = s.Borc,
                    Alacak = s.Alacak,
                    Aciklama = s.Aciklama,
                }).ToList(),
            }).ToList(),
        };
        return new MellanexResultDto<YevmiyeRaporRes> { Result = rapor };
    }

    /// <summary>Seçilen tarih aralığındaki satırları, hesap koduna göre büyük deftere (kebire) işler.</summary>
    public async Task<MellanexResultDto<DefterKebirRaporRes>> DefterIKebirAsync(DateTime baslangic, DateTime bitis, string? hesapKodu)
    {
        // When hesapKodu is given, rows of that code and of its dotted sub-accounts are included.
        var hareketler = await DefterHareketleriAsync(baslangic, bitis, hesapKodu);
        var adlar = await HesapAdlariAsync();

        // Ordinal ordering puts "100" before "100.01" before "102".
        var hesaplar = hareketler
            .GroupBy(h => h.HesapKodu)
            .OrderBy(g => g.Key, StringComparer.Ordinal)
            .Select(g =>
            {
                // Running balances for this account's rows come from the helper; the account's
                // Bakiye below is computed separately from the plain sums.
                var kebirHareketleri = MuhasebeDefterHesaplayici.YuruyenBakiye(g);
                return new DefterKebirHesapRes
                {
                    HesapKodu = g.Key,
                    // Hesap adı açıklama alanlarından değil, hesap planından çözülür.
                    HesapAdi = HesapAdiCozucu.Coz(adlar, g.Key),
                    BorcToplam = g.Sum(h => h.Borc),
                    AlacakToplam = g.Sum(h => h.Alacak),
                    Bakiye = g.Sum(h => h.Borc) - g.Sum(h => h.Alacak),
                    Hareketler = kebirHareketleri.Select(h => new DefterKebirHareketRes
                    {
                        Tarih = h.Tarih,
                        FisNo = h.FisNo,
                        Borc = h.Borc,
                        Alacak = h.Alacak,
                        YuruyenBakiye = h.YuruyenBakiye,
                    }).ToList()
                };
            })
            .ToList();

        // Aralik is called again only to report the normalized start date.
        var rapor = new DefterKebirRaporRes
        {
            BaslangicTarihi = Aralik(baslangic, bitis).Baslangic,
            BitisTarihi = baslangic > bitis ? baslangic : bitis,
            Hesaplar = hesaplar
        };
        return new MellanexResultDto<DefterKebirRaporRes> { Result = rapor };
    }

    /// <summary>Seçilen tarih aralığındaki satırları, kademe parçalarıyla resmî mizan formatında toplar.</summary>
    public async Task<MellanexResultDto<ResmiMizanRaporRes>> ResmiMizanAsync(DateTime baslangic, DateTime bitis, int kademe)
    {
        // No account filter, so every account in the range enters the official trial balance.
        var hareketler = await DefterHareketleriAsync(baslangic, bitis, null);
        var adlar = await HesapAdlariAsync();

        // The rows and their Seviye come from the helper's KademeliMizan for the requested kademe.
        var satirlar = MuhasebeDefterHesaplayici.KademeliMizan(hareketler, kademe)
            .Select(t => {
                // The net amount goes to one side only. Example: debit 300 and credit 500 give
                // -200, so BorcBakiye is 0 and AlacakBakiye is 200.
                var bakiye = t.Borc - t.Alacak;
                return new ResmiMizanSatiriRes
                {
                    HesapKodu = t.Kod,
                    HesapAdi = HesapAdiCozucu.Coz(adlar, t.Kod),
                    Seviye = t.Seviye,
                    BorcToplam = t.Borc,
                    AlacakToplam = t.Alacak,
                    BorcBakiye = bakiye > 0 ? bakiye : 0,
                    AlacakBakiye = bakiye < 0 ? -bakiye : 0
                };
            })
            .ToList();

        // The grand totals are sums over the rows returned by KademeliMizan.
        var rapor = new ResmiMizanRaporRes
        {
            BaslangicTarihi = Aralik(baslangic, bitis).Baslangic,
            BitisTarihi = baslangic > bitis ? baslangic : bitis,
            Satirlar = satirlar,
            GenelBorc = satirlar.Sum(s => s.BorcToplam),
            GenelAlacak = satirlar.Sum(s => s.AlacakToplam)
        };
        return new MellanexResultDto<ResmiMizanRaporRes> { Result = rapor };
    }

    /// <summary>Seçilen dönemde oluşan 6/7 sonuç hesapları üzerinden gelir - gider tablosunu çıkartır.</summary>
    public async Task<MellanexResultDto<DonemSonucRaporRes>> DonemSonucuAsync(DateTime baslangic, DateTime bitis)
    {
        var hareketler = await DefterHareketleriAsync(baslangic, bitis, null);
        var adlar = await HesapAdlariAsync();

        var gelirler = new List<DonemSonucKalemiRes>();
        var giderler = new List<DonemSonucKalemiRes>();

        // Only accounts whose code starts with 6 or 7 are kept; the length check protects empty
        // codes from the index access.
        var gruplar = hareketler
            .Where(h => h.HesapKodu.Length > 0 && (h.HesapKodu[0] == '6' || h.HesapKodu[0] == '7'))
            .GroupBy(h => h.HesapKodu)
            .OrderBy(g => g.Key, StringComparer.Ordinal);

        foreach (var g in gruplar)
        {
            // The sign sets the side. Example: debit 0 and credit 1000 give -1000, listed as
            // revenue 1000; a net of zero is left out of both lists.
            var tutar = g.Sum(x => x.Borc) - g.Sum(x => x.Alacak);
            var kalem = new DonemSonucKalemiRes
            {
                HesapKodu = g.Key,
                HesapAdi = HesapAdiCozucu.Coz(adlar, g.Key),
                Tutar = Math.Abs(tutar)
            };

            if (tutar < 0) gelirler.Add(kalem);
            else if (tutar > 0) giderler.Add(kalem);
        }

        var gelirToplam = gelirler.Sum(x => x.Tutar);
        var giderToplam = giderler.Sum(x => x.Tutar);
        // A zero result counts as profit because KarMi uses >=.
        var sonuc = gelirToplam - giderToplam;

        var rapor = new DonemSonucRaporRes
        {
            BaslangicTarihi = Aralik(baslangic, bitis).Baslangic,
            BitisTarihi = baslangic > bitis ? baslangic : bitis,
            GelirToplam = gelirToplam,
            GiderToplam = giderToplam,
            Sonuc = sonuc,
            KarMi = sonuc >= 0,
            Gelirler = gelirler,
            Giderler = giderler
        };

        return new MellanexResultDto<DonemSonucRaporRes> { Result = rapor };
    }

    /// <summary>
    /// Seçilen dönemin sonuç hesaplarını 690 hesabına, ardından 590/591 hesabına devredecek
    /// kapanış fişlerinin taslağını hesaplar; fiş yazmaz.
    /// </summary>
    public async Task<MellanexResultDto<DonemKapanisTaslakRes>> DonemKapanisOnizleAsync(DateTime baslangic, DateTime bitis)
    {
        // Only the normalized range is used for the closed-period check; KapanisTaslagiKurAsync
        // normalizes the raw dates itself.
        var (bas, bit) = Aralik(baslangic, bitis);
        var taslak = await KapanisTaslagiKurAsync(baslangic, bitis);
        var kapali = await DonemKapaliMiAsync(bas, bit);
        // Closing is allowed only when the period is not already closed and at least one voucher
        // would be written.
        taslak.KapatilabilirMi = !kapali && taslak.Fisler.Count > 0;
        if (kapali)
            taslak.Uyari = "Bu döneme ait bir kapanış fişi zaten var; dönem kapatılmış.";
        else if (taslak.Fisler.Count == 0)
            taslak.Uyari = "Seçilen dönemde kapatılacak sonuç hesabı hareketi yok.";

        return new MellanexResultDto<DonemKapanisTaslakRes> { Result = taslak };
    }

    /// <summary>
    /// Seçilen dönemin sonuç hesaplarını 690 hesabına devreden ve 690 hesabını 590/591 hesabına
    /// aktaran kapanış fişlerini tek bir işlem içinde yazar. Dönem zaten kapatılmışsa reddedilir.
    /// </summary>
    public async Task<MellanexResultDto<DonemKapanisUygulamaRes>> DonemKapanisUygulaAsync(DonemKapanisReq req)
    {
        var dto = new MellanexResultDto<DonemKapanisUygulamaRes>();
        // The closed-period check uses the same normalized range that later places the voucher
        // date inside it.
        var (bas, bit) = Aralik(req.Baslangic, req.Bitis);
        if (await DonemKapaliMiAsync(bas, bit))
            return dto.Set(System.Net.HttpStatusCode.Conflict, "Bu döneme ait bir kapanış fişi zaten var; dönem kapatılmış.");

        // Only 6xx accounts are included, with their debit and credit totals rounded per account.
        var bakiyeler = await SonucHesapBakiyeleriAsync(req.Baslangic, req.Bitis);
        // The helper receives 690 as the account for the period result and 590 and 591 as its
        // targets; it returns the two voucher drafts and the totals.
        var kapanis = MuhasebeDefterHesaplayici.DonemKapanis(bakiyeler, "690", "590", "591");
        if (kapanis.SonucDevirFisi.Count == 0)
            return dto.Set(System.Net.HttpStatusCode.BadRequest, "Seçilen dönemde kapatılacak sonuç hesabı hareketi yok.");

        var adlar = await HesapAdlariAsync();
        var personelId = await _aktifPersonelServisi.IdGetirAsync() ?? Guid.Empty;
        // The exclusive end minus one day is the last day of the range at midnight. The closing
        // vouchers therefore fall inside the range, and a later DonemKapaliMiAsync call on the
        // same range finds them.
        var fisTarihi = DateTime.SpecifyKind(bit.AddDays(-1), DateTimeKind.Unspecified);

        var res = new DonemKapanisUygulamaRes();
        // Each KapanisFisiYazAsync call saves on its own, so the transaction is what makes both
        // vouchers commit together. If an exception is thrown before CommitAsync, disposing the
        // uncommitted transaction rolls both back.
        await using var transaction = await _context.Database.BeginTransactionAsync(default);

        await KapanisFisiYazAsync(kapanis.SonucDevirFisi, "Dönem sonu: sonuç hesaplarının 690 Dönem Kârı veya Zararı hesabına devri", fisTarihi, personelId, adlar, res);
        // The second voucher is written only when the helper produced lines for it.
        if (kapanis.KarZararFisi.Count > 0)
            await KapanisFisiYazAsync(kapanis.KarZararFisi, "Dönem sonu: 690 Dönem Kârı veya Zararı hesabının 590/591 hesabına devri", fisTarihi, personelId, adlar, res);

        await transaction.CommitAsync();

        return new MellanexResultDto<DonemKapanisUygulamaRes> { Result = res };
    }

    /// <summary>Tek bir kapanış fişini yazar ve kimliğini ile numarasını sonuca ekler.</summary>
    private async Task KapanisFisiYazAsync(List<MuhasebeDefterHesaplayici.KapanisSatiri> satirlar, string aciklama, DateTime tarih, Guid personelId, Dictionary<string, string> adlar, DonemKapanisUygulamaRes res)
    {
        // Totals are rounded as in OlusturAsync. Inside the transaction, FisNoUretAsync counts the
        // voucher saved earlier in the same transaction, so the second closing voucher gets the
        // next number.
        var fis = new MuhasebeFisi
        {
            FisTuru = Domain.Enums.FisTuru.Kapanis,
            Tarih = tarih,
            Aciklama = aciklama,
            BorcToplam = Yuvarla(satirlar.Sum(s => s.Borc)),
            AlacakToplam = Yuvarla(satirlar.Sum(s => s.Alacak)),
            PersonelId = personelId,
            FisNo = await FisNoUretAsync()
        };

        // Lines are numbered from 1 in the order the helper returned them, and each line gets the
        // voucher description.
        short sira = 1;
        foreach (var s in satirlar)
        {
            fis.Satirlar.Add(new MuhasebeFisSatiri
            {
                Sira = sira++,
                HesapKodu = s.HesapKodu,
                HesapAdi = HesapAdiCozucu.Coz(adlar, s.HesapKodu),
                Borc = s.Borc,
                Alacak = s.Alacak,
                Aciklama = aciklama
            });
        }

        // The voucher is saved immediately, which sets its Id before it is recorded in res.
        await _context.MuhasebeFisleri.AddAsync(fis);
        await _context.SaveChangesAsync();

        res.FisIdleri.Add(fis.Id);
        res.FisNolar.Add(fis.FisNo);
    }

    /// <summary>Dönem sonu kapanış taslağını (sonuç devri ve kâr/zarar fişleri) kurar.</summary>
    private async Task<DonemKapanisTaslakRes> KapanisTaslagiKurAsync(DateTime baslangic, DateTime bitis)
    {
        // Uses the same balance source and account codes as DonemKapanisUygulaAsync, so the
        // preview shows what applying the closing would write.
        var bakiyeler = await SonucHesapBakiyeleriAsync(baslangic, bitis);
        var kapanis = MuhasebeDefterHesaplayici.DonemKapanis(bakiyeler, "690", "590", "591");

        var adlar = await HesapAdlariAsync();
        var fisler = new List<DonemKapanisFisRes>();
        if (kapanis.SonucDevirFisi.Count > 0)
            fisler.Add(KapanisFisResKur(kapanis.SonucDevirFisi, "Dönem sonu: sonuç hesaplarının 690 Dönem Kârı veya Zararı hesabına devri", adlar));
        if (kapanis.KarZararFisi.Count > 0)
            fisler.Add(KapanisFisResKur(kapanis.KarZararFisi, "Dönem sonu: 690 Dönem Kârı veya Zararı hesabının 590/591 hesabına devri", adlar));

        return new DonemKapanisTaslakRes
        {
            BaslangicTarihi = Aralik(baslangic, bitis).Baslangic,
            BitisTarihi = baslangic > bitis ? baslangic : bitis,
            GelirToplam = kapanis.GelirToplam,
            GiderToplam = kapanis.GiderToplam,
            Sonuc = kapanis.Sonuc,
            KarMi = kapanis.KarMi,
            Fisler = fisler
        };
    }

    /// <summary>
    /// Shapes a draft voucher for display only; no FisNo or Id exists yet.
    /// </summary>
    private static DonemKapanisFisRes KapanisFisResKur(List<MuhasebeDefterHesaplayici.KapanisSatiri> satirlar, string aciklama, Dictionary<string, string> adlar) => new()
    {
        Aciklama = aciklama,
        BorcToplam = satirlar.Sum(s => s.Borc),
        AlacakToplam = satirlar.Sum(s => s.Alacak),
        Satirlar = satirlar.Select(s => new DonemKapanisSatiriRes
        {
            HesapKodu = s.HesapKodu,
            HesapAdi = HesapAdiCozucu.Coz(adlar, s.HesapKodu),
            Borc = s.Borc,
            Alacak = s.Alacak
        }).ToList()
    };

    /// <summary>Seçilen aralıkta 6 ile başlayan sonuç hesaplarının yuvarlanmış borç ve alacak toplamları.</summary>
    private async Task<List<(string HesapKodu, decimal Borc, decimal Alacak)>> SonucHesapBakiyeleriAsync(DateTime baslangic, DateTime bitis)
    {
        // Unlike DonemSonucuAsync, accounts starting with 7 are not included here.
        var hareketler = await DefterHareketleriAsync(baslangic, bitis, null);
        return hareketler
            .Where(h => h.HesapKodu.Length > 0 && h.HesapKodu[0] == '6')
            .GroupBy(h => h.HesapKodu)
            .Select(g => (g.Key, Yuvarla(g.Sum(x => x.Borc)), Yuvarla(g.Sum(x => x.Alacak))))
            .ToList();
    }

    /// <summary>Seçilen aralıkta silinmemiş bir kapanış fişi var mı?</summary>
    private Task<bool> DonemKapaliMiAsync(DateTime bas, DateTime bit)
    {
        // A period counts as closed when any non-deleted voucher of type Kapanis has a date in the
        // range. Every voucher written by KapanisFisiYazAsync has that type, so a second closing
        // of the same range is rejected while the first one is still present.
        return Table.AsNoTracking().AnyAsync(f => !f.RowIsDeleted && f.FisTuru == Domain.Enums.FisTuru.Kapanis && f.Tarih >= bas && f.Tarih < bit);
    }

    /// <summary>Hesap planındaki silinmemiş hesapların kod-ad sözlüğü.</summary>
    private async Task<Dictionary<string, string>> HesapAdlariAsync()
    {
        // Codes belonging to soft-deleted accounts are left out, so their names fall back to what
        // HesapAdiCozucu.Coz derives.
        var hesaplar = await _context.HesapPlanlari.AsNoTracking()
            .Where(h => !h.RowIsDeleted)
            .Select(h => new { h.Kod, h.Ad })
            .ToListAsync();

        // If a code appears more than once, the first name is kept; ToDictionary without the
        // GroupBy would throw on a duplicate key.
        return hesaplar.GroupBy(h => h.Kod).ToDictionary(g => g.Key, g => g.First().Ad);
    }

    /// <summary>
    /// Dates given in reverse order are swapped, times are dropped, and the end becomes exclusive.
    /// Example: 10:30 on day D to 09:00 on day D+2 becomes [D 00:00, D+3 00:00). Equal dates give a
    /// one-day window.
    /// </summary>
    private static (DateTime Baslangic, DateTime BitisHaric) Aralik(DateTime baslangic, DateTime bitis)
    {
        var bas = baslangic <= bitis ? baslangic : bitis;
        var bit = baslangic <= bitis ? bitis : baslangic;
        return (DateTime.SpecifyKind(bas.Date, DateTimeKind.Unspecified), DateTime.SpecifyKind(bit.Date.AddDays(1), DateTimeKind.Unspecified));
    }

    /// <summary>Seçilen aralıktaki silinmemiş fişlerin satırlarını, isteğe bağlı hesap kodu ve alt hesaplarıyla süzerek defter hareketlerine çevirir.</summary>
    private async Task<List<MuhasebeDefterHesaplayici.DefterHareketi>> DefterHareketleriAsync(DateTime baslangic, DateTime bitis, string? hesapKodu)
    {
        var (bas, bit) = Aralik(baslangic, bitis);
        // A blank or whitespace code means no account filter; otherwise it is trimmed before
        // matching.
        var kod = string.IsNullOrWhiteSpace(hesapKodu) ? null : hesapKodu.Trim();

        // The filter "100" matches "100" and "100.01" but not "1001". The join keeps only lines
        // whose voucher is not deleted and falls in the range.
        var hareketler = await _context.MuhasebeFisSatirlari.AsNoTracking()
            .Where(s => !s.RowIsDeleted && (kod == null || s.HesapKodu == kod || s.HesapKodu.StartsWith(kod + ".")))
            .Join(Table.AsNoTracking()
                    .Where(f => !f.RowIsDeleted && f.Tarih >= bas && f.Tarih < bit),
                s => s.FisId,
                f => f.Id,
                (s, f) => new { s.HesapKodu, f.Tarih, f.FisNo, s.Borc, s.Alacak })
            .ToListAsync();

        // The rows are converted to the helper's record type after loading, because that
        // constructor cannot be translated to SQL.
        return hareketler
            .Select(x => new MuhasebeDefterHesaplayici.DefterHareketi(x.HesapKodu, x.Tarih, x.FisNo, x.Borc, x.Alacak))
            .ToList();
    }

    /// <summary>Fiş numarasını yıl ve toplam fiş sayısına göre üretir.</summary>
    private async Task<string> FisNoUretAsync()
    {
        // The count covers every voucher row, including soft-deleted ones and rows hidden by query
        // filters, so deleting a voucher does not lower the count.
        var sayi = await _context.MuhasebeFisleri.IgnoreQueryFilters().CountAsync();
        // Example: with 41 existing rows the number is "MF", then the current local year, then
        // "000042". The year comes from the clock, not from the voucher date, and the count does
        // not restart each year.
        return $"MF{DateTime.Now.Year}{sayi + 1:D6}";
    }

    /// <summary>Hesap adını hesap planından okur; bulunamazsa hesap kodundan çözer.</summary>
    private async Task<string> HesapAdiCozAsync(string hesapKodu)
    {
        var ad = await _context.HesapPlanlari.AsNoTracking()
            .Where(h => h.Kod == hesapKodu && !h.RowIsDeleted)
            .Select(h => h.Ad)
            .FirstOrDefaultAsync();

        // With an empty dictionary, Coz has only the code itself to derive a name from.
        return ad ?? HesapAdiCozucu.Coz(new Dictionary<string, string>(), hesapKodu);
    }

    /// <summary>
    /// Midpoints round away from zero: 2.345 becomes 2.35 and -2.345 becomes -2.35.
    /// </summary>
    private static decimal Yuvarla(decimal deger) => decimal.Round(deger, 2, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Lines are ordered by Sira, and Aktif maps RowIsActive.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<MuhasebeFisi, MuhasebeFisiRes>> ToDto() => f => new MuhasebeFisiRes
    {
        Id = f.Id,
        FisNo = f.FisNo,
        FisTuru = f.FisTuru,
        Tarih = f.Tarih,
        BorcToplam = f.BorcToplam,
        AlacakToplam = f.AlacakToplam,
        Aciklama = f.Aciklama,
        Aktif = f.RowIsActive,
        Satirlar = f.Satirlar.OrderBy(s => s.Sira).Select(s => new MuhasebeFisSatiriRes
        {
            Id = s.Id,
            FisId = s.FisId,
            Sira = s.Sira,
            HesapKodu = s.HesapKodu,
            HesapAdi = s.HesapAdi,
            Borc = s.Borc,
            Alacak = s.Alacak,
            Aciklama = s.Aciklama,
        }).ToList(),
    };

    /// <summary>
    /// Maps only type and description. OlusturAsync and GuncelleAsync build their entities
    /// themselves and do not call this method.
    /// </summary>
    protected override Task ToEntityAsync(ref MuhasebeFisi entity, MuhasebeFisiReq dto)
    {
        entity.FisTuru = dto.FisTuru;
        entity.Aciklama = dto.Aciklama;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Adds no checks; the line-count and balance checks live in OlusturAsync and GuncelleAsync.
    /// </summary>
    protected override Task AddValidAsync(MellanexResultDto<MuhasebeFisiRes> status, MuhasebeFisiReq dto)
    {
        return Task.CompletedTask;
    }

    protected override void Delete(ref MuhasebeFisi entity)
    {
        // Sets the same flag that SilAsync sets; the voucher's lines are left untouched.
        entity.RowIsDeleted = true;
    }
}
