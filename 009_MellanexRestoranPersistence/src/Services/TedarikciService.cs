/*
 * Manages supplier records on a shared CRUD base and adds three supplier-specific operations.
 * TedarikListesiGetirAsync returns a supply list: a non-blank stored free-text list is parsed line
 * by line through ElleGirilenListeyiCoz and SatiriCoz, otherwise KritikKalemleriGetirAsync queries
 * the stock items at or below their critical level. HesapGetirAsync merges purchase stock
 * movements and payments into one date-sorted statement and derives a balance from the opening
 * balance. OdemeEkleAsync records a payment by the current staff member and, for a supplier linked
 * to a current account, adds a matching current-account entry in the same save. The overrides
 * supply the table, a name uniqueness check, both mappings and a delete guard.
 */
using System.Globalization;
using System.Linq.Expressions;
using System.Net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Tedarikçi işlemleri: kart bilgileri, hesap özeti, ödeme kaydı ve tedarik listesi.
/// <see cref="TedarikListesiGetirAsync"/> tedarikçi kartında elle yazılmış bir liste varsa
/// onu ayrıştırır; yoksa kritik seviyeye düşmüş stok kalemlerinden listeyi hesaplar.
/// </summary>
public class TedarikciService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer,
    IOlayYayinServisi olayYayinServisi, IAktifPersonelServisi aktifPersonelServisi)
    : RestoranCrudServisi<Tedarikci, TedarikciReq, TedarikciRes>(context, localizer, olayYayinServisi),
      ITedarikciService
{
    /// <summary>
    /// Used only by OdemeEkleAsync; a null id from it stops the payment with Forbidden.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi = aktifPersonelServisi;

    protected override DbSet<Tedarikci> Table => _context.Tedarikciler;

    /// <summary>
    /// IgnoreQueryFilters bypasses any global query filters so rows marked RowIsDeleted can be
    /// matched; the match is by exact name, the same key AddValidAsync checks for uniqueness.
    /// </summary>
    protected override Task<Tedarikci?> SilinmisKaydiBulAsync(TedarikciReq dto) =>
        Table.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.RowIsDeleted && w.Ad == dto.Ad);

    public async Task<TedarikListesiRes?> TedarikListesiGetirAsync(Guid tedarikciId,
        CancellationToken cancellationToken = default)
    {
        // Only the four fields the response needs are read; a supplier that is deleted or inactive
        // yields no row.
        var tedarikci = await _context.Tedarikciler.AsNoTracking()
            .Where(w => w.Id == tedarikciId && !w.RowIsDeleted && w.RowIsActive)
            .Select(s => new { s.Id, s.Ad, s.Telefon, s.TedarikListesi })
            .FirstOrDefaultAsync(cancellationToken);
        // Null, not an error result, is how callers learn the supplier is missing or inactive.
        if (tedarikci is null) return null;

        // Elle yazılmış liste varsa o geçerlidir.
        var kalemler = string.IsNullOrWhiteSpace(tedarikci.TedarikListesi)
            ? await KritikKalemleriGetirAsync(tedarikciId, cancellationToken)
            : ElleGirilenListeyiCoz(tedarikci.TedarikListesi);

        return new TedarikListesiRes
        {
            TedarikciId = tedarikci.Id,
            TedarikciAdi = tedarikci.Ad,
            Telefon = tedarikci.Telefon,
            Kalemler = kalemler
        };
    }

    public async Task<MellanexResultDto<TedarikciHesapRes>> HesapGetirAsync(Guid tedarikciId,
        CancellationToken cancellationToken = default)
    {
        var status = new MellanexResultDto<TedarikciHesapRes>();

        // Unlike the supply list and payments, an inactive supplier still gets a statement; only
        // deleted ones are refused.
        var tedarikci = await _context.Tedarikciler.AsNoTracking()
            .FirstOrDefaultAsync(w => w.Id == tedarikciId && !w.RowIsDeleted, cancellationToken);
        if (tedarikci is null)
            return status.Set(HttpStatusCode.NotFound, "Tedarikçi bulunamadı.");

        // Only stock entries (Giris) that come from purchases (Alim) count. The amount is quantity
        // times unit price, so 12 units at 45.50 give 546. The null checks give null names when a
        // movement has no stock item or staff member.
        var hareketler = await _context.StokHareketleri.AsNoTracking()
            .Where(w => w.TedarikciId == tedarikciId && w.HareketTipi == StokHareketTipi.Giris
                        && w.Kaynak == StokHareketKaynak.Alim && !w.RowIsDeleted)
            .Select(h => new TedarikciHesapHareketRes
            {
                Id = h.Id,
                Tur = "Alım",
                Tutar = h.Miktar * h.BirimFiyat,
                Aciklama = h.Aciklama,
                HareketTarihi = h.RowCreatedDate,
                StokKalemAdi = h.StokKalem == null ? null : h.StokKalem.Ad,
                Miktar = h.Miktar,
                Birim = h.StokKalem == null ? null : h.StokKalem.Birim.ToString(),
                PersonelAdi = h.Personel == null ? null : h.Personel.Ad + " " + h.Personel.Soyad
            })
            .ToListAsync(cancellationToken);

        // Every non-deleted payment counts, dated by OdemeTarihi rather than by row creation.
        var odemeler = await _context.TedarikciOdemeleri.AsNoTracking()
            .Where(w => w.TedarikciId == tedarikciId && !w.RowIsDeleted)
            .Select(h => new TedarikciHesapHareketRes
            {
                Id = h.Id,
                Tur = "Ödeme",
                Tutar = h.Tutar,
                Aciklama = h.Aciklama,
                HareketTarihi = h.OdemeTarihi,
                PersonelAdi = h.Personel == null ? null : h.Personel.Ad + " " + h.Personel.Soyad
            })
            .ToListAsync(cancellationToken);

        // Both sums run in memory on the loaded lists; an empty list sums to 0.
        var alimToplami = hareketler.Sum(h => h.Tutar);
        var odemeToplami = odemeler.Sum(h => h.Tutar);
        // Borç: açılış bakiyesine borçlanılan alımlar eklenir, yapılan ödemeler düşülür.
        var bakiye = tedarikci.AcilisBakiyesi + alimToplami - odemeToplami;
        // Merged newest first, so element 0 supplies SonHareketTarihi below.
        var tumHareketler = hareketler.Concat(odemeler).OrderByDescending(h => h.HareketTarihi).ToList();

        // Bakiye is split by sign: opening 1000 plus purchases 546 minus payments 2000 gives -454,
        // so Borc is 0 and Alacak is 454; a positive balance fills Borc instead.
        status.Result = new TedarikciHesapRes
        {
            TedarikciId = tedarikci.Id,
            TedarikciAdi = tedarikci.Ad,
            AcilisBakiyesi = tedarikci.AcilisBakiyesi,
            AlimToplami = alimToplami,
            OdemeToplami = odemeToplami,
            Bakiye = bakiye,
            Borc = Math.Max(bakiye, 0),
            Alacak = Math.Max(-bakiye, 0),
            SonHareketTarihi = tumHareketler.Count == 0 ? null : tumHareketler[0].HareketTarihi,
            Hareketler = tumHareketler
        };

        return status;
    }

    public async Task<MellanexResultDto<TedarikciHesapHareketRes>> OdemeEkleAsync(Guid tedarikciId,
        TedarikciOdemeReq req, CancellationToken cancellationToken = default)
    {
        var status = new MellanexResultDto<TedarikciHesapHareketRes>();

        // Requires an active, non-deleted supplier, a stricter rule than HesapGetirAsync applies.
        var tedarikci = await _context.Tedarikciler
            .FirstOrDefaultAsync(w => w.Id == tedarikciId && !w.RowIsDeleted && w.RowIsActive, cancellationToken);
        if (tedarikci is null)
            return status.Set(HttpStatusCode.NotFound, "Tedarikçi bulunamadı.");

        var aktifPersonelId = await _aktifPersonelServisi.IdGetirAsync();
        if (aktifPersonelId is null)
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        // A blank note is stored as null, any other note trimmed; the payment time is the current
        // UTC clock.
        var odeme = new TedarikciOdeme
        {
            TedarikciId = tedarikciId,
            PersonelId = aktifPersonelId.Value,
            Tutar = req.Tutar,
            Aciklama = string.IsNullOrWhiteSpace(req.Aciklama) ? null : req.Aciklama.Trim(),
            OdemeTarihi = DateTime.UtcNow
        };
        await _context.TedarikciOdemeleri.AddAsync(odeme, cancellationToken);

        // When the supplier is linked to a current account, the payment is mirrored there as a
        // Tahsilat with the same amount and note. SpecifyKind keeps the UTC clock value and only
        // marks its kind Unspecified.
        if (tedarikci.CariId.HasValue)
        {
            _context.CariHareketleri.Add(new CariHareket
            {
                CariId = tedarikci.CariId.Value,
                PersonelId = aktifPersonelId.Value,
                Tur = CariHareketTuru.Tahsilat,
                Tutar = odeme.Tutar,
                Aciklama = odeme.Aciklama,
                HareketTarihi = DateTime.SpecifyKind(odeme.OdemeTarihi, DateTimeKind.Unspecified)
            });
        }

        // One save persists the payment and any current-account entry together.
        await _context.SaveChangesAsync(cancellationToken);

        // The response is built from the saved entity and leaves the stock item, quantity and
        // staff name empty, unlike the rows in HesapGetirAsync.
        status.Result = new TedarikciHesapHareketRes
        {
            Id = odeme.Id,
            Tur = "Ödeme",
            Tutar = odeme.Tutar,
            Aciklama = odeme.Aciklama,
            HareketTarihi = odeme.OdemeTarihi
        };

        return status;
    }

    /// <summary>Tedarikçinin kritik seviyeye düşmüş (veya altındaki) aktif stok kalemleri,
    /// ada göre sıralı; önerilen miktar kritik seviye ile mevcut miktarın farkıdır.</summary>
    private async Task<List<TedarikListesiSatiriRes>> KritikKalemleriGetirAsync(Guid tedarikciId,
        CancellationToken cancellationToken) => await _context.StokKalemleri.AsNoTracking()
            .Where(w => w.TedarikciId == tedarikciId && w.RowIsActive && !w.RowIsDeleted
                        && w.MevcutMiktar <= w.KritikSeviye)
            .OrderBy(w => w.Ad)
            .Select(s => new TedarikListesiSatiriRes
            {
                StokKalemId = s.Id,
                Ad = s.Ad,
                Birim = s.Birim.ToString(),
                MevcutMiktar = s.MevcutMiktar,
                KritikSeviye = s.KritikSeviye,
                OnerilenMiktar = s.KritikSeviye - s.MevcutMiktar
            })
            .ToListAsync(cancellationToken);

    /// <summary>"Ad | 10 | birim" — boş satır, geçersiz ve 0 veya altındaki miktar atlanır.</summary>
    private static List<TedarikListesiSatiriRes> ElleGirilenListeyiCoz(string liste) => liste
        .Split(['\r', '\n'], StringSplitOptions.RemoveEmptyEntries)
        .Select(SatiriCoz)
        .Where(s => s is not null)
        .ToList()!;

    /// <summary>
    /// Examples: "Domates | 12,5 | kg" gives Domates, 12.5, kg; "Un | 3" gives 3 with the unit
    /// "Adet"; "Tuz" (no second part), " | 4" (blank name) and "Su | 0" (not positive) give null
    /// and are dropped by the caller.
    /// </summary>
    private static TedarikListesiSatiriRes? SatiriCoz(string satir)
    {
        // TrimEntries removes spaces around each part; parts after the third are ignored.
        var parca = satir.Split('|', StringSplitOptions.TrimEntries);
        if (parca.Length < 2 || string.IsNullOrWhiteSpace(parca[0])) return null;
        // A comma becomes a dot and the text is parsed with the invariant culture, so "12,5" and
        // "12.5" both read as 12.5 whatever the server culture.
        if (!decimal.TryParse(parca[1].Replace(',', '.'),
                NumberStyles.Number, CultureInfo.InvariantCulture, out var miktar)
            || miktar <= 0)
            return null;

        return new TedarikListesiSatiriRes
        {
            Ad = parca[0],
            OnerilenMiktar = miktar,
            Birim = parca.Length > 2 && !string.IsNullOrWhiteSpace(parca[2]) ? parca[2] : "Adet"
        };
    }

    /// <summary>
    /// A new supplier is rejected when another one already has exactly the same name.
    /// </summary>
    protected override async Task AddValidAsync(MellanexResultDto<TedarikciRes> status, TedarikciReq dto) =>
        await BenzersizDegilseHataVerAsync(status, w => w.Ad == dto.Ad, "Bu tedarikçi zaten tanımlı.");

    /// <summary>
    /// An expression, not a compiled method, so it can be used inside queries; Aktif mirrors
    /// RowIsActive.
    /// </summary>
    protected override Expression<Func<Tedarikci, TedarikciRes>> ToDto() => entity => new TedarikciRes
    {
        Id = entity.Id,
        Ad = entity.Ad,
        Telefon = entity.Telefon,
        VergiNo = entity.VergiNo,
        VergiDairesi = entity.VergiDairesi,
        YetkiliKisi = entity.YetkiliKisi,
        Eposta = entity.Eposta,
        Adres = entity.Adres,
        Iban = entity.Iban,
        VadeGunu = entity.VadeGunu,
        CariId = entity.CariId,
        AcilisBakiyesi = entity.AcilisBakiyesi,
        Notlar = entity.Notlar,
        TedarikListesi = entity.TedarikListesi,
        Aktif = entity.RowIsActive
    };

    /// <summary>
    /// Copies every field from the request. A blank TedarikListesi is stored as null, and that null
    /// is what makes TedarikListesiGetirAsync fall back to critical stock items.
    /// </summary>
    protected override Task ToEntityAsync(ref Tedarikci entity, TedarikciReq dto)
    {
        entity.Ad = dto.Ad;
        entity.Telefon = dto.Telefon;
        entity.VergiNo = dto.VergiNo;
        entity.VergiDairesi = dto.VergiDairesi;
        entity.YetkiliKisi = dto.YetkiliKisi;
        entity.Eposta = dto.Eposta;
        entity.Adres = dto.Adres;
        entity.Iban = dto.Iban;
        entity.VadeGunu = dto.VadeGunu;
        entity.CariId = dto.CariId;
        entity.AcilisBakiyesi = dto.AcilisBakiyesi;
        entity.Notlar = dto.Notlar;
        entity.TedarikListesi = string.IsNullOrWhiteSpace(dto.TedarikListesi) ? null : dto.TedarikListesi.Trim();
        // The active flag comes from the request, so an update can deactivate or reactivate the
        // supplier.
        entity.RowIsActive = dto.Aktif;

        return Task.CompletedTask;
    }

    /// <summary>
    /// The base check runs first. After it, any non-deleted stock movement of any type that
    /// references the supplier blocks deletion, and KullanimdaHatasiVer's result is returned.
    /// </summary>
    protected override async Task<bool> DeleteValid(MellanexResultDto status, Tedarikci entity)
    {
        if (!await base.DeleteValid(status, entity)) return false;
        var kullanimda = await _context.StokHareketleri
            .AnyAsync(w => w.TedarikciId == entity.Id && !w.RowIsDeleted);
        return !kullanimda || KullanimdaHatasiVer(status, "Tedarikçi stok hareketlerinde kullanıldığı için silinemez.");
    }
}
