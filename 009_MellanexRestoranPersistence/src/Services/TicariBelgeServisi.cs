/*
 * Manages commercial documents such as invoices, waybills, orders, quotes and returns, and keeps
 * their totals, account movements and stock movements in step with them. A document is created or
 * converted as a draft with recalculated totals and a generated number; drafts can be edited,
 * soft-deleted, approved or cancelled. GecerliGecisler gates the approve and cancel steps.
 * Approval writes CariHareket and TicariStokHareket rows inside one transaction. Documents
 * converted with DonusturAsync point back through KaynakBelgeId, and TedarikKontroluAsync later
 * uses that link to compare ordered and delivered quantities per line. StokDurumuAsync sums the
 * stock movements that approval wrote.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Ticari belge (fatura, irsaliye, sipariş, teklif, iade) servis implementasyonu.
/// </summary>
public class TicariBelgeServisi(RestoranDbContext context, Microsoft.Extensions.Localization.IStringLocalizer<Mellanex.Library.Localization.MellanexResource> localizer, IAktifPersonelServisi aktifPersonelServisi)
    : MellanexService<RestoranDbContext, TicariBelge, TicariBelgeReq, TicariBelgeRes>(context, localizer), ITicariBelgeServisi
{
    /// <summary>
    /// Supplies the current staff id; when it returns null, each method falls back to the id given
    /// by the caller or the one stored on the document.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi = aktifPersonelServisi;

    /// <summary>
    /// Kasa hareketi üretilen (satış tarafı) belge tipleri.
    /// </summary>
    private static readonly BelgeTuru[] SatisTurleri =
        [BelgeTuru.SatisFaturasi, BelgeTuru.SatisIade];

    /// <summary>
    /// Only Taslak has allowed targets, so GecisGecerliMi lets only drafts move to Onaylandi or
    /// Iptal; any other source state fails the lookup.
    /// </summary>
    private static readonly Dictionary<BelgeDurumu, BelgeDurumu[]> GecerliGecisler = new()
    {
        [BelgeDurumu.Taslak] = [BelgeDurumu.Onaylandi, BelgeDurumu.Iptal],
    };

    /// <summary>
    /// Prefixes used both in default document numbers and in the "prefix number" description
    /// written on account and stock movements; a type missing here gets "BG" in BelgeNoUretAsync.
    /// </summary>
    private static readonly Dictionary<BelgeTuru, string> NoOnekleri = new()
    {
        [BelgeTuru.SatisFaturasi] = "SF",
        [BelgeTuru.AlisFaturasi] = "AF",
        [BelgeTuru.SatisIade] = "SI",
        [BelgeTuru.AlisIade] = "AI",
        [BelgeTuru.MasrafFaturasi] = "MF",
        [BelgeTuru.GidenIrsaliye] = "GI",
        [BelgeTuru.GelenIrsaliye] = "GL",
        [BelgeTuru.Teklif] = "TK",
        [BelgeTuru.AlinanSiparis] = "AS",
        [BelgeTuru.VerilenSiparis] = "VS",
    };

    /// <summary>
    /// Source type to target type for DonusturAsync; a type that is not a key here cannot be
    /// converted and gets a Conflict.
    /// </summary>
    private static readonly Dictionary<BelgeTuru, BelgeTuru> DonusumHaritasi = new()
    {
        [BelgeTuru.Teklif] = BelgeTuru.AlinanSiparis,
        [BelgeTuru.AlinanSiparis] = BelgeTuru.SatisFaturasi,
        [BelgeTuru.VerilenSiparis] = BelgeTuru.AlisFaturasi,
        [BelgeTuru.GidenIrsaliye] = BelgeTuru.SatisFaturasi,
        [BelgeTuru.GelenIrsaliye] = BelgeTuru.AlisFaturasi,
    };

    /// <summary>
    /// Sipariş teslimatı olarak sayılan belge tipleri.
    /// </summary>
    private static readonly BelgeTuru[] TeslimTurleri =
    [
        BelgeTuru.AlisFaturasi,
        BelgeTuru.GelenIrsaliye,
        BelgeTuru.AlisIade,
    ];

    /// <summary>
    /// Points the base service's generic queries at the commercial document set.
    /// </summary>
    protected override Microsoft.EntityFrameworkCore.DbSet<TicariBelge> Table => _context.TicariBelgeler;

    /// <summary>
    /// Delegates OData filtering, paging and projection to the base service, which shapes rows
    /// through ToDto.
    /// </summary>
    public Task<MellanexResultDto<IEnumerable<TicariBelgeRes>>> GetAllAsync(Microsoft.AspNetCore.OData.Query.ODataQueryOptions<TicariBelgeRes> queryOptions) =>
        base.GetODataResultAsync(queryOptions);

    /// <summary>
    /// Soft-deleted documents are excluded, so every method that ends by reloading through here
    /// returns the projected view, including the account name.
    /// </summary>
    public Task<MellanexResultDto<TicariBelgeRes>> GetByIdAsync(Guid id) =>
        base.GetFirstAsync(w => w.Id == id && !w.RowIsDeleted);

    /// <summary>
    /// Returns the stored scan separately, because the list and detail projections only report
    /// whether a scan exists.
    /// </summary>
    public async Task<MellanexResultDto<TaramaRes>> TaramaGetirAsync(Guid id)
    {
        var status = new MellanexResultDto<TaramaRes>();
        // Only the PDF column is selected. An unknown or deleted id still yields a successful
        // result whose TaramaPdf is null.
        string? pdf = await Table
            .Where(b => b.Id == id && !b.RowIsDeleted)
            .Select(b => b.TaramaPdf)
            .FirstOrDefaultAsync();

        status.Result = new TaramaRes { TaramaPdf = pdf };
        return status;
    }

    public Task<MellanexResultDto<TicariBelgeRes>> OlusturAsync(TicariBelgeReq req) =>
        OlusturAsync(req, null);

    /// <summary>
    /// Shared by the public create and by AdisyondanFaturaOlusturAsync. varsayilanPersonelId is
    /// used only when no active staff id is available, and Guid.Empty is the last fallback.
    /// </summary>
    private async Task<MellanexResultDto<TicariBelgeRes>> OlusturAsync(TicariBelgeReq req, Guid? varsayilanPersonelId)
    {
        var status = new MellanexResultDto<TicariBelgeRes>();

        // A document with no lines is rejected before any database work.
        if (req.Kalemler.Count == 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Belgede en az bir kalem olmalıdır.");
        }

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        // New documents always start as Taslak. SpecifyKind drops any UTC or local marker so the
        // date is stored as given. A blank currency becomes "TRY", and a zero or negative rate
        // becomes 1.
        var belge = new TicariBelge
        {
            BelgeTuru = req.BelgeTuru,
            CariId = req.CariId,
            PersonelId = personelId ?? varsayilanPersonelId ?? Guid.Empty,
            KaynakBelgeId = req.KaynakBelgeId,
            Durum = BelgeDurumu.Taslak,
            Tarih = DateTime.SpecifyKind(req.Tarih, DateTimeKind.Unspecified),
            VadeTarihi = req.VadeTarihi.HasValue ? DateTime.SpecifyKind(req.VadeTarihi.Value, DateTimeKind.Unspecified) : null,
            DovizKodu = string.IsNullOrWhiteSpace(req.DovizKodu) ? "TRY" : req.DovizKodu,
            Kur = req.Kur > 0 ? req.Kur : 1m,
            Aciklama = req.Aciklama,
            TaramaPdf = req.TaramaPdf
        };

        // The number is generated before saving; see BelgeNoUretAsync for how the sequence is
        // counted.
        belge.BelgeNo = await BelgeNoUretAsync(req.BelgeTuru);

        // Lines are added in Sira order, and each one gets its SatirToplam calculated in KalemKur.
        foreach (TicariBelgeKalemReq k in req.Kalemler.OrderBy(k => k.Sira))
        {
            belge.Kalemler.Add(KalemKur(k));
        }

        // Header totals must be recalculated from the final line set before saving, because
        // nothing else fills them.
        ToplamlariHesapla(belge);

        await _context.TicariBelgeler.AddAsync(belge);
        await _context.SaveChangesAsync();

        // Reloads through the projection so the response carries names and sorted lines rather
        // than the tracked entity.
        return await GetByIdAsync(belge.Id);
    }

    /// <summary>
    /// Adisyonun aktif kalemlerinden verilen cariye bir satış faturası taslağı oluşturur.
    /// Fiyatlar KDV dahil girildiği için birim fiyat KDV hariç faturalanır; toplam aynı kalır.
    /// </summary>
    public async Task<MellanexResultDto<TicariBelgeRes>> AdisyondanFaturaOlusturAsync(Guid adisyonId, Guid cariId, Guid? personelId = null)
    {
        var status = new MellanexResultDto<TicariBelgeRes>();

        // The receipt and the account are checked with existence queries only; their data is not
        // loaded.
        bool adisyonVar = await _context.Adisyonlar.AnyAsync(w => w.Id == adisyonId && !w.RowIsDeleted);
        if (!adisyonVar)
        {
            return status.Set(HttpStatusCode.NotFound, "Adisyon bulunamadı.");
        }

        bool cariVar = await _context.Cariler.AnyAsync(w => w.Id == cariId && !w.RowIsDeleted);
        if (!cariVar)
        {
            return status.Set(HttpStatusCode.NotFound, "Cari kaydı bulunamadı.");
        }

        // Only active, non-deleted receipt lines are invoiced, in the order they were created;
        // that order becomes the line numbering.
        var kalemler = await _context.AdisyonKalemleri
            .Where(w => w.AdisyonId == adisyonId && w.Durum == KalemDurum.Aktif && !w.RowIsDeleted)
            .OrderBy(o => o.RowCreatedDate)
            .Select(s => new
            {
                s.UrunId,
                s.Miktar,
                s.BirimFiyat,
                s.KdvOrani
            })
            .ToListAsync();

        // A receipt with no active lines produces the same "at least one line" error as a manual
        // create.
        if (kalemler.Count == 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Belgede en az bir kalem olmalıdır.");
        }

        // Adisyon fiyatları KDV dahil girildiği için birim fiyat KDV hariç alınır.
        var req = new TicariBelgeReq
        {
            BelgeTuru = BelgeTuru.SatisFaturasi,
            CariId = cariId,
            Tarih = DateTime.Now,
            Kalemler = kalemler.Select((k, i) => new TicariBelgeKalemReq
            {
                UrunId = k.UrunId,
                Sira = (short)(i + 1),
                Miktar = k.Miktar,
                Birim = StokBirim.Adet,
                BirimFiyat = k.KdvOrani > 0 ? k.BirimFiyat / (1m + k.KdvOrani / 100m) : k.BirimFiyat,
                KdvOrani = k.KdvOrani
            }).ToList()
        };

        // The optional personelId is passed on as the fallback when no active staff id is
        // available.
        return await OlusturAsync(req, personelId);
    }

    /// <summary>
    /// Replaces the header fields and every line of a draft. Type, number, staff and status are
    /// left unchanged.
    /// </summary>
    public async Task<MellanexResultDto<TicariBelgeRes>> GuncelleAsync(Guid id, TicariBelgeReq req)
    {
        var status = new MellanexResultDto<TicariBelgeRes>();

        // Lines are loaded so the existing ones can be removed before the new set is built.
        TicariBelge? belge = await _context.TicariBelgeler
            .Include(i => i.Kalemler)
            .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

        if (belge == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        }

        // Only drafts can be edited; approved or cancelled documents return Conflict.
        if (belge.Durum != BelgeDurumu.Taslak)
        {
            return status.Set(HttpStatusCode.Conflict, "Yalnızca taslak durumundaki belge onaylanabilir.");
        }

        if (req.Kalemler.Count == 0)
        {
            return status.Set(HttpStatusCode.BadRequest, "Belgede en az bir kalem olmalıdır.");
        }

        belge.CariId = req.CariId;
        belge.KaynakBelgeId = req.KaynakBelgeId;
        belge.Tarih = DateTime.SpecifyKind(req.Tarih, DateTimeKind.Unspecified);
        belge.VadeTarihi = req.VadeTarihi.HasValue ? DateTime.SpecifyKind(req.VadeTarihi.Value, DateTimeKind.Unspecified) : null;
        belge.DovizKodu = string.IsNullOrWhiteSpace(req.DovizKodu) ? "TRY" : req.DovizKodu;
        belge.Kur = req.Kur > 0 ? req.Kur : 1m;
        belge.Aciklama = req.Aciklama;
        belge.TaramaPdf = req.TaramaPdf;

        // The old lines are marked for deletion in the context and also dropped from the
        // collection, so the recalculated totals cover only the new lines.
        _context.TicariBelgeKalemleri.RemoveRange(belge.Kalemler);
        belge.Kalemler.Clear();

        foreach (TicariBelgeKalemReq k in req.Kalemler.OrderBy(k => k.Sira))
        {
            belge.Kalemler.Add(KalemKur(k));
        }

        ToplamlariHesapla(belge);

        await _context.SaveChangesAsync();
        return await GetByIdAsync(belge.Id);
    }

    /// <summary>
    /// Soft delete: the row is flagged and kept, so BelgeNoUretAsync, which ignores query filters,
    /// still counts it.
    /// </summary>
    public async Task<MellanexResultDto> SilAsync(Guid id)
    {
        var status = new MellanexResultDto();

        TicariBelge? belge = await _context.TicariBelgeler.FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);
        if (belge == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        }

        // Only drafts can be deleted.
        if (belge.Durum != BelgeDurumu.Taslak)
        {
            return status.Set(HttpStatusCode.Conflict, "Yalnızca taslak durumundaki belge onaylanabilir.");
        }

        belge.RowIsDeleted = true;
        await _context.SaveChangesAsync();
        return status;
    }

    /// <summary>Taslağı onaylar; cari hareketi ve stok yönü hesaplanır.</summary>
    public async Task<MellanexResultDto<TicariBelgeRes>> OnaylaAsync(Guid id)
    {
        var status = new MellanexResultDto<TicariBelgeRes>();

        TicariBelge? belge = await _context.TicariBelgeler
            .Include(i => i.Kalemler)
            .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

        if (belge == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        }

        // Only a draft passes this check; see GecerliGecisler.
        if (!GecisGecerliMi(belge.Durum, BelgeDurumu.Onaylandi))
        {
            return status.Set(HttpStatusCode.Conflict, "Yalnızca taslak durumundaki belge onaylanabilir.");
        }

        // SatisFaturasi and SatisIade are the sales-side types; they, and AlisFaturasi and
        // AlisIade, get an account movement below.
        bool kasaBelgesi = SatisTurleri.Contains(belge.BelgeTuru);

        // The credit check applies only to sales invoices and runs before the transaction opens; a
        // rejected invoice writes nothing.
        if (kasaBelgesi && belge.BelgeTuru == BelgeTuru.SatisFaturasi && await KrediLimitiAsiliyorMuAsync(belge))
        {
            return status.Set(HttpStatusCode.Conflict, "Bu belge cari kredi (risk) limitini aşıyor; satış engellendi.");
        }

        // The account movement, the stock movements and the status change are saved together. If
        // anything throws before CommitAsync, disposing the uncommitted transaction rolls it back.
        await using Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction tx = await _context.Database.BeginTransactionAsync();

        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        Guid kayitPersonelId = personelId ?? belge.PersonelId;

        // A sales invoice records Borc and a sales return records Tahsilat, each for GenelToplam.
        // Its description is the type prefix plus the document number.
        if (kasaBelgesi)
        {
            _context.CariHareketleri.Add(new CariHareket
            {
                CariId = belge.CariId,
                PersonelId = kayitPersonelId,
                TicariBelgeId = belge.Id,
                Tur = belge.BelgeTuru == BelgeTuru.SatisIade ? CariHareketTuru.Tahsilat : CariHareketTuru.Borc,
                Tutar = belge.GenelToplam,
                Aciklama = $"{NoOnekleri[belge.BelgeTuru]} {belge.BelgeNo}",
                HareketTarihi = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified)
            });
        }
        else if (belge.BelgeTuru is BelgeTuru.AlisFaturasi or BelgeTuru.AlisIade)
        {
            // Purchase invoices record Borc and purchase returns record Tahsilat, mirroring the
            // sales branch. Other types, such as waybills, orders and quotes, get no account
            // movement.
            _context.CariHareketleri.Add(new CariHareket
            {
                CariId = belge.CariId,
                PersonelId = kayitPersonelId,
                TicariBelgeId = belge.Id,
                Tur = belge.BelgeTuru == BelgeTuru.AlisIade ? CariHareketTuru.Tahsilat : CariHareketTuru.Borc,
                Tutar = belge.GenelToplam,
                Aciklama = $"{NoOnekleri[belge.BelgeTuru]} {belge.BelgeNo}",
                HareketTarihi = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified)
            });
        }

        // Only the four invoice and return types have a stock direction; the other types approve
        // without any stock movement.
        StokHareketTipi? stokYonu = StokYonu(belge.BelgeTuru);
        if (stokYonu.HasValue)
        {
            // Service lines with no product are skipped, and every product line moves stock at its
            // own quantity and unit price.
            foreach (TicariBelgeKalem k in belge.Kalemler.Where(k => k.UrunId.HasValue))
            {
                _context.TicariStokHareketleri.Add(new TicariStokHareket
                {
                    UrunId = k.UrunId!.Value,
                    BelgeId = belge.Id,
                    HareketTipi = stokYonu.Value,
                    Miktar = k.Miktar,
                    BirimFiyat = k.BirimFiyat,
                    Tarih = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
                    PersonelId = kayitPersonelId,
                    Aciklama = $"{NoOnekleri[belge.BelgeTuru]} {belge.BelgeNo}"
                });
            }
        }

        // Status changes last so that the movements and the new state are stored in the same save.
        belge.Durum = BelgeDurumu.Onaylandi;
        belge.KapaliMi = false;

        // A single SaveChanges inside the transaction writes all rows added above, and commit
        // follows it.
        await _context.SaveChangesAsync();
        await tx.CommitAsync();

        return await GetByIdAsync(belge.Id);
    }

    /// <summary>
    /// Belgeyi iptal eder: onaylanmış satış belgesi için ters cari hareketi yazılır, durum iptal olur.
    /// </summary>
    public async Task<MellanexResultDto<TicariBelgeRes>> IptalAsync(Guid id, string neden)
    {
        var status = new MellanexResultDto<TicariBelgeRes>();

        TicariBelge? belge = await _context.TicariBelgeler
            .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

        if (belge == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        }

        // A document that is already cancelled, or is not a draft, returns Conflict.
        if (belge.Durum == BelgeDurumu.Iptal || !GecisGecerliMi(belge.Durum, BelgeDurumu.Iptal))
        {
            return status.Set(HttpStatusCode.Conflict, "Faturalandırılmış ya da zaten iptal edilmiş belge iptal edilemez.");
        }

        // The movement and status change share one transaction, as in OnaylaAsync.
        await using Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction tx = await _context.Database.BeginTransactionAsync();
        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        Guid kayitPersonelId = personelId ?? belge.PersonelId;

        if (belge.Durum == BelgeDurumu.Onaylandi && SatisTurleri.Contains(belge.BelgeTuru))
        {
            _context.CariHareketleri.Add(new CariHareket
            {
                CariId = belge.CariId,
                PersonelId = kayitPersonelId,
                Tur = belge.BelgeTuru == BelgeTuru.SatisIade ? CariHareketTuru.Borc : CariHareketTuru.Tahsilat,
                Tutar = belge.GenelToplam,
                Aciklama = $"İPTAL {belge.BelgeNo}: {neden}",
                HareketTarihi = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified)
            });
        }

        // The reason is appended to any existing description. Example: "X" with reason "Y" becomes
        // "X | İptal: Y", and an empty description becomes just "Y".
        belge.Durum = BelgeDurumu.Iptal;
        belge.Aciklama = string.IsNullOrWhiteSpace(belge.Aciklama) ? neden : $"{belge.Aciklama} | İptal: {neden}";

        await _context.SaveChangesAsync();
        await tx.CommitAsync();
        return await GetByIdAsync(belge.Id);
    }

    /// <summary>
    /// Belgeyi bir sonraki ticari liste tipine dönüştürür (teklif→alınan sipariş, sipariş→fatura, irsaliye→fatura).
    /// Onaylandığında stok ve cari hareket yönü verilen belge tipine göre belirlenir.
    /// </summary>
    public async Task<MellanexResultDto<TicariBelgeRes>> DonusturAsync(Guid id)
    {
        var status = new MellanexResultDto<TicariBelgeRes>();

        TicariBelge? kaynak = await _context.TicariBelgeler
            .Include(i => i.Kalemler)
            .FirstOrDefaultAsync(w => w.Id == id && !w.RowIsDeleted);

        if (kaynak == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
        }

        // TryGetValue both validates the source type and yields the target type in one lookup.
        if (!DonusumHaritasi.TryGetValue(kaynak.BelgeTuru, out BelgeTuru hedef))
        {
            return status.Set(HttpStatusCode.Conflict, "Bu belge tipi bir sonraki belgeye dönüştürülemez.");
        }

        // The new draft copies account, currency, rate and description. It is dated now, links
        // back through KaynakBelgeId, and does not copy the due date or the scan.
        var yeni = new TicariBelge
        {
            BelgeTuru = hedef,
            CariId = kaynak.CariId,
            PersonelId = await _aktifPersonelServisi.IdGetirAsync() ?? kaynak.PersonelId,
            KaynakBelgeId = kaynak.Id,
            Durum = BelgeDurumu.Taslak,
            Tarih = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Unspecified),
            DovizKodu = kaynak.DovizKodu,
            Kur = kaynak.Kur,
            Aciklama = kaynak.Aciklama
        };
        // Numbered in the target type's own sequence, not the source's.
        yeni.BelgeNo = await BelgeNoUretAsync(hedef);

        // Lines are copied field by field, including the stored SatirToplam, which is not
        // recalculated. Header totals are rebuilt from these copied values.
        foreach (TicariBelgeKalem k in kaynak.Kalemler.OrderBy(k => k.Sira))
        {
            yeni.Kalemler.Add(new TicariBelgeKalem
            {
                UrunId = k.UrunId,
                HizmetAdi = k.HizmetAdi,
                Sira = k.Sira,
                Miktar = k.Miktar,
                Birim = k.Birim,
                BirimFiyat = k.BirimFiyat,
                IskontoYuzde = k.IskontoYuzde,
                KdvOrani = k.KdvOrani,
                SatirToplam = k.SatirToplam
            });
        }

        ToplamlariHesapla(yeni);
        await _context.TicariBelgeler.AddAsync(yeni);
        await _context.SaveChangesAsync();
        return await GetByIdAsync(yeni.Id);
    }

    /// <summary>
    /// Sales invoices and purchase returns remove stock, while sales returns and purchase invoices
    /// add it. Every other type maps to null, meaning no stock movement.
    /// </summary>
    private static StokHareketTipi? StokYonu(BelgeTuru tur) => tur switch
    {
        BelgeTuru.SatisFaturasi => StokHareketTipi.Cikis,
        BelgeTuru.SatisIade => StokHareketTipi.Giris,
        BelgeTuru.AlisFaturasi => StokHareketTipi.Giris,
        BelgeTuru.AlisIade => StokHareketTipi.Cikis,
        _ => null
    };

    /// <summary>Genel toplam, mevcut cari borcu (cari hareketlerindeki net bakiye)
    /// + açılış bakiyesiyle toplandığında kredi (risk) limitini aşıyorsa true döner.
    /// Limit 0 ise kontrol atlanır.</summary>
    private async Task<bool> KrediLimitiAsiliyorMuAsync(TicariBelge belge)
    {
        // A missing account or a limit of zero or less disables the check.
        Cari? cari = await _context.Cariler.AsNoTracking().FirstOrDefaultAsync(c => c.Id == belge.CariId);
        if (cari == null || cari.RiskLimiti <= 0)
        {
            return false;
        }

        // Net balance: Borc counts as positive and every other movement type as negative, over all
        // non-deleted movements of the account.
        decimal mevcutBorc = await _context.CariHareketleri
            .Where(h => h.CariId == belge.CariId && !h.RowIsDeleted)
            .SumAsync(h => h.Tur == CariHareketTuru.Borc ? h.Tutar : -h.Tutar);

        // Example: opening balance 1000, net movements 3000, document 2000 and limit 5000 give
        // 6000 > 5000, so the result is true; reaching exactly the limit is allowed.
        return cari.AcilisBakiyesi + mevcutBorc + belge.GenelToplam > cari.RiskLimiti;
    }

    /// <summary>Ayarlardaki numara şablonunu ({YIL}, {AY}, {SIRA}) uygular; şablon yoksa önek + yıl + 6 haneli sıra kullanılır.</summary>
    private async Task<string> BelgeNoUretAsync(BelgeTuru tur)
    {
        int year = DateTime.Now.Year;
        int month = DateTime.Now.Month;
        // The sequence is the count of every document of this type plus one, including
        // soft-deleted rows because query filters are ignored. It is not reset per year or month.
        int siradaki = await _context.TicariBelgeler
            .IgnoreQueryFilters()
            .CountAsync(b => b.BelgeTuru == tur) + 1;

        string? sablon = await NumaraBicimiGetirAsync(tur);
        if (string.IsNullOrWhiteSpace(sablon))
        {
            // Example: 41 existing sales invoices give "SF" + year + "000042".
            string onek = NoOnekleri.TryGetValue(tur, out string? o) ? o : "BG";
            return $"{onek}{year}{siradaki:D6}";
        }

        // Example: the template "{YIL}-{AY}-{SIRA}" yields the year, a two-digit month and a
        // six-digit sequence, such as "...-03-000042"; placeholders missing from the template are
        // simply not used.
        return sablon
            .Replace("{YIL}", year.ToString())
            .Replace("{AY}", month.ToString("D2"))
            .Replace("{SIRA}", siradaki.ToString("D6"));
    }

    private async Task<string?> NumaraBicimiGetirAsync(BelgeTuru tur)
    {
        // Each document type reads its own settings key; a type with no key skips the lookup and
        // falls back to the default format.
        string? anahtar = tur switch
        {
            BelgeTuru.SatisFaturasi => "numara.satis-faturasi",
            BelgeTuru.AlisFaturasi => "numara.alis-faturasi",
            BelgeTuru.SatisIade => "numara.satis-iade",
            BelgeTuru.AlisIade => "numara.alis-iade",
            BelgeTuru.MasrafFaturasi => "numara.masraf-faturasi",
            BelgeTuru.Teklif => "numara.teklif",
            BelgeTuru.AlinanSiparis => "numara.alinan-siparis",
            BelgeTuru.VerilenSiparis => "numara.verilen-siparis",
            BelgeTuru.GidenIrsaliye => "numara.giden-irsaliye",
            BelgeTuru.GelenIrsaliye => "numara.gelen-irsaliye",
            _ => null
        };

        if (anahtar == null)
        {
            return null;
        }

        // Returns null when the setting row is missing or deleted, which also triggers the default
        // format.
        return (await _context.SistemAyarlari.FirstOrDefaultAsync(a => a.Anahtar == anahtar && !a.RowIsDeleted))?.Deger;
    }

    /// <summary>
    /// Builds a line entity from the request and stores its rounded total; used by create and
    /// update.
    /// </summary>
    private static TicariBelgeKalem KalemKur(TicariBelgeKalemReq k)
    {
        var kalem = new TicariBelgeKalem
        {
            UrunId = k.UrunId,
            HizmetAdi = k.HizmetAdi,
            Sira = k.Sira,
            Miktar = k.Miktar,
            Birim = k.Birim,
            BirimFiyat = k.BirimFiyat,
            IskontoYuzde = k.IskontoYuzde,
            KdvOrani = k.KdvOrani
        };

        kalem.SatirToplam = SatirToplamHesapla(kalem);
        return kalem;
    }

    private static decimal SatirToplamHesapla(TicariBelgeKalem k)
    {
        // Example: quantity 2 at 50 with 10 percent discount and 20 percent VAT gives gross 100,
        // discount 10, base 90, VAT 18 and a total of 108.
        decimal brut = k.Miktar * k.BirimFiyat;
        decimal iskonto = brut * k.IskontoYuzde / 100m;
        decimal matrah = brut - iskonto;
        decimal kdv = matrah * k.KdvOrani / 100m;
        return Yuvarla(matrah + kdv);
    }

    /// <summary>
    /// Repeats the per-line formula unrounded and rounds each sum once at the end, so GenelToplam
    /// can differ by a cent from the sum of the rounded SatirToplam values.
    /// </summary>
    private static void ToplamlariHesapla(TicariBelge belge)
    {
        decimal araToplam = 0m;
        decimal iskontoToplam = 0m;
        decimal kdvToplam = 0m;
        decimal genelToplam = 0m;

        foreach (TicariBelgeKalem k in belge.Kalemler)
        {
            decimal brut = k.Miktar * k.BirimFiyat;
            decimal iskonto = brut * k.IskontoYuzde / 100m;
            decimal matrah = brut - iskonto;
            decimal kdv = matrah * k.KdvOrani / 100m;

            araToplam += brut;
            iskontoToplam += iskonto;
            kdvToplam += kdv;
            genelToplam += matrah + kdv;
        }

        belge.AraToplam = Yuvarla(araToplam);
        belge.IskontoToplam = Yuvarla(iskontoToplam);
        belge.KdvToplam = Yuvarla(kdvToplam);
        belge.GenelToplam = Yuvarla(genelToplam);
    }

    /// <summary>
    /// A state that is not a key in GecerliGecisler yields false.
    /// </summary>
    private static bool GecisGecerliMi(BelgeDurumu kaynak, BelgeDurumu hedef) =>
        GecerliGecisler.TryGetValue(kaynak, out BelgeDurumu[]? izinliler) && izinliler.Contains(hedef);

    /// <summary>
    /// Two decimals, with halves rounded away from zero: 2.345 becomes 2.35, and -2.345 becomes
    /// -2.35.
    /// </summary>
    private static decimal Yuvarla(decimal deger) => Math.Round(deger, 2, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Projection used by the base reads and by GetByIdAsync. It reports only whether a scan
    /// exists, not its content, and returns lines sorted by Sira.
    /// </summary>
    protected override System.Linq.Expressions.Expression<Func<TicariBelge, TicariBelgeRes>> ToDto() => b => new TicariBelgeRes
    {
        Id = b.Id,
        BelgeTuru = b.BelgeTuru,
        BelgeNo = b.BelgeNo,
        CariId = b.CariId,
        CariAdi = b.Cari == null ? null : b.Cari.Ad,
        KaynakBelgeId = b.KaynakBelgeId,
        Durum = b.Durum,
        Tarih = b.Tarih,
        VadeTarihi = b.VadeTarihi,
        AraToplam = b.AraToplam,
        IskontoToplam = b.IskontoToplam,
        KdvToplam = b.KdvToplam,
        GenelToplam = b.GenelToplam,
        DovizKodu = b.DovizKodu,
        Kur = b.Kur,
        KapaliMi = b.KapaliMi,
        Aciklama = b.Aciklama,
        Aktif = b.RowIsActive,
        TaramasiVarMi = b.TaramaPdf != null && b.TaramaPdf != "",
        Kalemler = b.Kalemler.OrderBy(k => k.Sira).Select(k => new TicariBelgeKalemRes
        {
            Id = k.Id,
            BelgeId = k.BelgeId,
            UrunId = k.UrunId,
            UrunAdi = k.Urun == null ? null : k.Urun.Ad,
            HizmetAdi = k.HizmetAdi,
            Sira = k.Sira,
            Miktar = k.Miktar,
            Birim = k.Birim,
            BirimFiyat = k.BirimFiyat,
            IskontoYuzde = k.IskontoYuzde,
            KdvOrani = k.KdvOrani,
            SatirToplam = k.SatirToplam
        }).ToList()
    };

    /// <summary>
    /// Base-class mapping hook; it copies only type, account, source and description.
    /// </summary>
    protected override Task ToEntityAsync(ref TicariBelge entity, TicariBelgeReq dto)
    {
        entity.BelgeTuru = dto.BelgeTuru;
        entity.CariId = dto.CariId;
        entity.KaynakBelgeId = dto.KaynakBelgeId;
        entity.Aciklama = dto.Aciklama;
        return Task.CompletedTask;
    }

    /// <summary>
    /// No extra validation is added to the base add path.
    /// </summary>
    protected override Task AddValidAsync(MellanexResultDto<TicariBelgeRes> status, TicariBelgeReq dto) =>
        Task.CompletedTask;

    /// <summary>
    /// Base delete hook; like SilAsync, it only sets the soft-delete flag.
    /// </summary>
    protected override void Delete(ref TicariBelge entity)
    {
        entity.RowIsDeleted = true;
    }

    /// <summary>
    /// Verilen sipariş teslimat kontrolü: ürün bazında sipariş miktarı ile teslim edilen (irsaliye+fatura) miktar karşılaştırılır;
    /// parçalı/fazla/eksik teslim tespiti icin.
    /// </summary>
    public async Task<MellanexResultDto<TedarikKontrolRes>> TedarikKontroluAsync(Guid siparisId)
    {
        var status = new MellanexResultDto<TedarikKontrolRes>();
        // The account and the line products are included so names can be shown; the lookup fails
        // for any other document type.
        TicariBelge? siparis = await context.TicariBelgeler
            .Include(b => b.Cari)
            .Include(b => b.Kalemler).ThenInclude(k => k.Urun)
            .FirstOrDefaultAsync(b => b.Id == siparisId && !b.RowIsDeleted
                && b.BelgeTuru == BelgeTuru.VerilenSiparis);

        if (siparis == null)
        {
            return status.Set(HttpStatusCode.NotFound, "Sipariş bulunamadı ya da bir alış siparişi değil.");
        }

        // Bu siparişe bağlı, iptal olmayan tüm teslimat belgeleri (irsaliye + fatura birlikte sayılır)
        var tumTeslim = await context.TicariBelgeKalemleri
            .Where(k => k.Belge != null && k.Belge.KaynakBelgeId == siparisId
                && !k.RowIsDeleted && !k.Belge.RowIsDeleted
                && k.Belge.Durum != BelgeDurumu.Iptal
                && TeslimTurleri.Contains(k.Belge.BelgeTuru))
            .Select(k => new { k.UrunId, k.HizmetAdi, k.Miktar })
            .ToListAsync();

        var satirlar = new List<TedarikKontrolSatiri>();
        var tumTeslimList = tumTeslim.ToList();

        // For product lines the name is the product name; for service lines it is HizmetAdi, or
        // empty.
        foreach (TicariBelgeKalem kalem in siparis.Kalemler.Where(k => !k.RowIsDeleted))
        {
            string ad = kalem.Urun?.Ad ?? kalem.HizmetAdi ?? string.Empty;
            decimal teslim = tumTeslimList.Where(t => AyniKalem(t.UrunId, t.HizmetAdi, kalem.UrunId, ad)).Sum(t => t.Miktar);

            // Listeden tüketilen kalemi çıkar
            tumTeslimList.RemoveAll(t => AyniKalem(t.UrunId, t.HizmetAdi, kalem.UrunId, ad));

            satirlar.Add(KontrolSatiriKur(kalem.UrunId, ad, kalem.Miktar, teslim));
        }

        // Siparişte olmayan ama teslimatta olan kalemler (fazla teslimat)
        foreach (var grp in tumTeslimList.GroupBy(t => new { t.UrunId, Ad = t.HizmetAdi ?? string.Empty }))
        {
            satirlar.Add(KontrolSatiriKur(grp.Key.UrunId, grp.Key.Ad, 0, grp.Sum(t => t.Miktar)));
        }

        status.Result = new TedarikKontrolRes
        {
            SiparisId = siparis.Id,
            SiparisNo = siparis.BelgeNo,
            CariAdi = siparis.Cari?.Ad,
            Tarih = siparis.Tarih,
            Satirlar = satirlar,
            EksikVar = satirlar.Any(s => s.Durum == TedarikKontrolDurumu.Eksik || s.Durum == TedarikKontrolDurumu.Bekliyor),
            FazlaVar = satirlar.Any(s => s.Durum == TedarikKontrolDurumu.Fazla)
        };

        return status;
    }

    /// <summary>Stok durumu raporu: ticari stok hareketleri uzerinden urun bazli toplam giren/cikan ve net stok.</summary>
    public async Task<MellanexResultDto<IEnumerable<TicariStokDurumRes>>> StokDurumuAsync()
    {
        var status = new MellanexResultDto<IEnumerable<TicariStokDurumRes>>();

        // Tüm ticari stok hareketlerini ürün bazında topla
        List<TicariStokDurumRes> satirlar = await _context.TicariStokHareketleri
            .AsNoTracking()
            .GroupBy(h => new { h.UrunId, UrunAdi = h.Urun!.Ad })
            .Select(g => new TicariStokDurumRes
            {
                UrunId = g.Key.UrunId,
                UrunAdi = g.Key.UrunAdi,
                GirenMiktar = g.Where(x => x.HareketTipi == StokHareketTipi.Giris).Sum(x => (decimal?)x.Miktar) ?? 0m,
                CikanMiktar = g.Where(x => x.HareketTipi == StokHareketTipi.Cikis).Sum(x => (decimal?)x.Miktar) ?? 0m
            })
            .OrderBy(x => x.UrunAdi)
            .ToListAsync();

        // Net is computed in memory after the query. Example: 10 in and 4 out give 6.
        foreach (TicariStokDurumRes satir in satirlar)
        {
            satir.NetMiktar = satir.GirenMiktar - satir.CikanMiktar;
        }

        status.Result = satirlar;
        return status;
    }

    /// <summary>
    /// If either side has a product id, ids must match, so a product line never matches a service
    /// line. Only when both sides have no product are service names compared, ignoring case.
    /// </summary>
    private static bool AyniKalem(Guid? teslimUrunId, string? teslimAd, Guid? siparisUrunId, string siparisAd)
    {
        if (siparisUrunId != null || teslimUrunId != null)
        {
            // Kuru urun kalemleri icin Id ile karsilastir
            return teslimUrunId == siparisUrunId;
        }

        // Hizmet kalemleri icin ada gore karsilastir (buyuk/kucuk harf duyarsiz)
        return string.Equals(teslimAd ?? string.Empty, siparisAd, StringComparison.OrdinalIgnoreCase);
    }

    private static TedarikKontrolSatiri KontrolSatiriKur(Guid? urunId, string ad, decimal siparis, decimal teslim)
    {
        // Example: ordering 10 and receiving 4 gives Eksik with Fark -6, while receiving 0 gives
        // Bekliyor regardless of the order. An order of 0 with any delivery gives Fazla.
        TedarikKontrolDurumu durum = teslim <= 0m
            ? TedarikKontrolDurumu.Bekliyor
            : teslim < siparis
                ? TedarikKontrolDurumu.Eksik
                : teslim > siparis
                    ? TedarikKontrolDurumu.Fazla
                    : TedarikKontrolDurumu.Tam;

        return new TedarikKontrolSatiri
        {
            UrunId = urunId,
            UrunAdi = ad,
            SiparisMiktar = siparis,
            TeslimMiktar = teslim,
            Fark = teslim - siparis,
            Durum = durum
        };
    }
}
