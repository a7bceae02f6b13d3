/*
 * Issues and redeems short-lived authorization approvals kept in an in-memory cache. A staff
 * member holding the manager-code permission generates a six-digit code. A caller then sends that
 * code, or a staff PIN, together with a permission code to OnayUretAsync, which finds an approver
 * and caches a random hex token bound to that approver and permission. OnayiKullanAsync later
 * redeems the token once and returns the approver's id only when the permission codes match.
 * Tokens and generated codes share one cache, are kept apart by key prefix, and are removed when
 * used.
 */
using System.Net;
using System.Security.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Security;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class YetkiOnayServisi : IYetkiOnayServisi
{
    private readonly RestoranDbContext _context;
    private readonly IYetkiServisi _yetkiServisi;
    private readonly IAktifPersonelServisi _aktifPersonel;

    // IMemoryCache süreye sahip kayıt tutar; ömrü dolan anahtar kendiliğinden düşer.
    private readonly IMemoryCache _onbellek;

    /// <summary>
    /// The two prefixes keep tokens and manager codes in separate key spaces, so a six-digit code
    /// can never be looked up as an approval token.
    /// </summary>
    private const string OnbellekOneki = "mellanex.yetki-onayi.";
    private const string YoneticiKodOneki = "mellanex.yonetici-kodu.";

    // Yönetici kodunun tek kez tüketilmesi için ortak kilit.
    private static readonly object YoneticiKodKilidi = new();

    // Tek atımlık onay jetonunun bayt boyu.
    private const int JetonBayti = 24;

    public YetkiOnayServisi(RestoranDbContext context, IYetkiServisi yetkiServisi, IAktifPersonelServisi aktifPersonel, IMemoryCache onbellek)
    {
        _context = context;
        _yetkiServisi = yetkiServisi;
        _aktifPersonel = aktifPersonel;
        _onbellek = onbellek;
    }

    public async Task<MellanexResultDto<YetkiOnayRes>> OnayUretAsync(YetkiOnayReq istek)
    {
        var status = new MellanexResultDto<YetkiOnayRes>();

        // Eksik istekte sorgu baştan kesilir.
        if (string.IsNullOrWhiteSpace(istek.YetkiKodu) || string.IsNullOrWhiteSpace(istek.Kod))
        {
            // Missing input gets the same message as a wrong code and differs only in its status
            // code.
            return status.Set(HttpStatusCode.BadRequest, "Yönetici kodu hatalı ya da bu işlem için yetkisi yok.");
        }

        var onaylayan = await OnaylayaniBulAsync(istek);

        if (onaylayan is null)
        {
            return status.Set(HttpStatusCode.Forbidden, "Yönetici kodu hatalı ya da bu işlem için yetkisi yok.");
        }

        // 24 random bytes become a 48-character uppercase hex string.
        var jeton = Convert.ToHexString(RandomNumberGenerator.GetBytes(JetonBayti));

        // The token expires after YetkiSabitleri.OnayDakikasi minutes, and the stored permission
        // code is the value OnayiKullanAsync compares against.
        _onbellek.Set($"{OnbellekOneki}{jeton}", new OnayKaydi(onaylayan.Id, istek.YetkiKodu), TimeSpan.FromMinutes(YetkiSabitleri.OnayDakikasi));

        status.Result = new YetkiOnayRes
        {
            Jeton = jeton,
            OnaylayanAdi = $"{onaylayan.Ad} {onaylayan.Soyad}".Trim(),
            GecerlilikDakika = YetkiSabitleri.OnayDakikasi
        };

        return status;
    }

    public async Task<MellanexResultDto<YoneticiKoduRes>> YoneticiKoduUretAsync()
    {
        var status = new MellanexResultDto<YoneticiKoduRes>();

        var personelId = await _aktifPersonel.IdGetirAsync();

        // IgnoreQueryFilters bypasses global filters, so the active and not-deleted checks are
        // written out here; a null personnel id is treated as not found.
        var personel = personelId is null ? null : await _context.Personeller.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.Id == personelId && w.RowIsActive && !w.RowIsDeleted);

        if (personel is null || !await _yetkiServisi.PersonelYetkiliMiAsync(personel.Rol, personel.RolTanimiId, "islem.yonetici-kodu"))
        {
            return status.Set(HttpStatusCode.Forbidden, "Yönetici kodu hatalı ya da bu işlem için yetkisi yok.");
        }

        // 6 haneli kod, 60 sn geçerli.
        var kod = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");

        // The code is stored with an empty permission code because it is not tied to any one
        // permission; the issuer's rights are checked again when the code is used.
        _onbellek.Set($"{YoneticiKodOneki}{kod}", new OnayKaydi(personel.Id, string.Empty), TimeSpan.FromMinutes(1));

        status.Result = new YoneticiKoduRes
        {
            Kod = kod,
            GecerlilikSaniye = 60
        };

        return status;
    }

    public Task<Guid?> OnayiKullanAsync(string jeton, string yetkiKodu)
    {
        if (string.IsNullOrWhiteSpace(jeton))
        {
            return Task.FromResult<Guid?>(null);
        }

        // The token is trimmed, so a value with surrounding whitespace still matches the cached
        // key.
        var anahtar = OnbellekOneki + jeton.Trim();

        if (!_onbellek.TryGetValue(anahtar, out OnayKaydi? kayit) || kayit is null)
        {
            return Task.FromResult<Guid?>(null);
        }

        // Jeton belirli bir yetki için verilir; başka bir işlemde yeniden kullanılamasın.
        if (!string.Equals(kayit.YetkiKodu, yetkiKodu, StringComparison.Ordinal))
        {
            return Task.FromResult<Guid?>(null);
        }

        // Tek atımlık: kullanıldığı anda düşer, süresi dolmadan ikinci kez geçemez.
        _onbellek.Remove(anahtar);

        return Task.FromResult<Guid?>(kayit.PersonelId);
    }

    // Önce üretilmiş yönetici kodu denenir; tutmazsa PIN hash'i olan aktif
    // personel arasında PIN'i doğrulanan ve yetkisi olan ilk kişi döner.
    private async Task<Personel?> OnaylayaniBulAsync(YetkiOnayReq istek)
    {
        var ureten = await UretilmisKoddanOnaylayanAsync(istek);

        if (ureten is not null)
        {
            return ureten;
        }

        // If no username is given, every active staff member with a PIN hash is a candidate, and
        // the first in list order whose PIN verifies and who holds the permission wins.
        var adaylar = await _context.Personeller
                              .IgnoreQueryFilters()
                              .Where(w => w.PinHash != null && w.RowIsActive && !w.RowIsDeleted)
                              .Where(w => istek.KullaniciAdi == null || w.KullaniciAdi == istek.KullaniciAdi)
                              .ToListAsync();

        foreach (var aday in adaylar)
        {
            if (PinHashlayici.Dogrula(istek.Kod, aday.PinHash!) && await _yetkiServisi.PersonelYetkiliMiAsync(aday.Rol, aday.RolTanimiId, istek.YetkiKodu))
            {
                return aday;
            }
        }

        return null;
    }

    // Üretilmiş yönetici kodu: yalnızca 6 rakamdan oluşan kodlar önbellekte doğrudan aranır;
    // kullanıldığında düşer.
    private async Task<Personel?> UretilmisKoddanOnaylayanAsync(YetkiOnayReq istek)
    {
        var kod = istek.Kod?.Trim() ?? string.Empty;

        // Anything other than exactly YoneticiKodUzunlugu digits skips the cache and falls through
        // to PIN matching.
        if (kod.Length != YetkiSabitleri.YoneticiKodUzunlugu || !kod.All(char.IsDigit))
        {
            return null;
        }

        var anahtar = $"{YoneticiKodOneki}{kod}";

        if (!_onbellek.TryGetValue(anahtar, out OnayKaydi? kayit) || kayit is null)
        {
            return null;
        }

        // Ürettiren hâlâ bu yetkiye sahip değilse (rol sonradan alındı/pasifleştirildi) geçersiz.
        var ureten = await _context.Personeller
                             .IgnoreQueryFilters()
                             .FirstOrDefaultAsync(w => w.Id == kayit.PersonelId && w.RowIsActive && !w.RowIsDeleted);

        // The issuer is checked against the requested permission, not against the permission
        // needed to generate codes.
        if (ureten is null || !await _yetkiServisi.PersonelYetkiliMiAsync(ureten.Rol, ureten.RolTanimiId, istek.YetkiKodu))
        {
            return null;
        }

        lock (YoneticiKodKilidi)
        {
            // The lock is static, so it is shared by every service instance. Reading the entry
            // again and comparing references ensures that only one concurrent caller removes this
            // exact record; a record that was already consumed or replaced by a newer identical
            // code returns null.
            if (!_onbellek.TryGetValue(anahtar, out OnayKaydi? kalan) || !ReferenceEquals(kalan, kayit))
            {
                return null;
            }

            _onbellek.Remove(anahtar);
        }

        return ureten;
    }

    /// <summary>
    /// Holds the approver's id and the permission the entry is bound to, which is empty for
    /// generated manager codes.
    /// </summary>
    private sealed record OnayKaydi(Guid PersonelId, string YetkiKodu);
}
