/*
 * Persists restaurant staff records and keeps each one in step with a separate authentication
 * account. Adding a staff member runs AddValidAsync: it resolves the role from the role definition
 * table, enforces the licensed active-user limit, fills in a missing staff code, checks code and
 * username uniqueness, and then either adopts an unlinked auth account or creates one, writing its
 * id back into the request. ToEntityAsync copies the request into the entity through DoldurAsync,
 * which also pushes role, username and password changes to the auth service. The record coded
 * SYS01 is pinned: it cannot be deleted, and each pass through DoldurAsync restores it as active
 * with the installation's top role.
 */
using Mellanex.Library.CRUD.Abstractions.UnitOfWorks;
using Mellanex.Library.DTO.Common;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Services.Common;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Localization;

using System.Linq.Expressions;
using Mellanex.Restoran.Application.Security;
using Mellanex.Restoran.Application.Abstractions.Lisans;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Personel servisi — login desteği.
/// </summary>
public class PersonelService : RestoranCrudServisi<Personel, PersonelReq, PersonelRes>, IPersonelService
{
    private IKodUretimServisi _kodUretimServisi;
    private IKurulumTuruKaynagi _kurulumTuru;
    private readonly IAuthKullaniciServisi _authKullaniciServisi;
    private readonly IAuthKimlikDuzenleyici _kimlikDuzenleyici;
    private readonly ILisansModulDenetleyici _lisansModulDenetleyici;
    public PersonelService(RestoranDbContext context, IStringLocalizer<MellanexResource> localizer, IOlayYayinServisi olayYayinServisi, IAuthKullaniciServisi authKullaniciServisi, IAuthKimlikDuzenleyici kimlikDuzenleyici, ILisansModulDenetleyici lisansModulDenetleyici, IKodUretimServisi kodUretimServisi, IKurulumTuruKaynagi kurulumTuru) : base(context, localizer, olayYayinServisi)
    {
        this._kodUretimServisi = kodUretimServisi;
        this._kurulumTuru = kurulumTuru;
        this._authKullaniciServisi = authKullaniciServisi;
        _kimlikDuzenleyici = kimlikDuzenleyici;
        _lisansModulDenetleyici = lisansModulDenetleyici;
    }

    /// <summary>
    /// DbContext'teki Personeller tablosu.
    /// </summary>
    protected override DbSet<Personel> Table => _context.Personeller;

    /// <summary>
    /// Doğrulama geçtikten sonra çalışır — kullanıcı adı benzersizlik kontrolü.
    /// </summary>
    protected override async Task AddValidAsync(MellanexResultDto<PersonelRes> status, PersonelReq dto)
    {
        // İstemcinin doldurduğu rol serbest metin olmasın diye canlı tablodaki karşılığı esas alınır.
        dto.Rol = await TabanRoluCozAsync(dto);

        // The limit is checked before any code is generated or auth account is touched, so an
        // over-limit add stops before producing either.
        if (await KullaniciSiniriAsildiMiAsync())
        {
            status.Set(System.Net.HttpStatusCode.Forbidden, "Lisanstaki kullanıcı sayısı aşıldı. Yeni personel eklemek için önce bir personeli pasife alın.");
            return;
        }

        if (string.IsNullOrWhiteSpace(dto.PersonelKodu))
        {
            // The code service receives the staff entity kind, the chosen role definition and a
            // callback reporting whether a candidate is held by a non-deleted row, inactive rows
            // included because query filters are bypassed; a null result falls back to the local
            // PRS sequence.
            dto.PersonelKodu = await _kodUretimServisi.SonrakiKoduUretAsync(KodluVarlik.Personel, dto.RolTanimiId, aday => Table.IgnoreQueryFilters().AnyAsync(w => w.PersonelKodu == aday && !w.RowIsDeleted)) ?? await PersonelKoduUretAsync();
        }
        // Runs for generated codes too; a false result means the code is taken, the error is
        // already on status and the add stops.
        if (!await BenzersizDegilseHataVerAsync(status, w => w.PersonelKodu == dto.PersonelKodu, "Bu personel kodu zaten kullanılıyor."))
            return;
        if (!await KullaniciAdiBenzersizMiAsync(status, dto)) return;

        // When the request already carries an auth user id, only the one-staff-per-account check
        // runs and the method returns, so no account is adopted or created.
        if (dto.AuthUserId != Guid.Empty)
        {
            await BenzersizDegilseHataVerAsync(status, w => w.AuthUserId == dto.AuthUserId, "Bu kullanıcıya bağlı personel zaten var.");
            return;
        }

        await AuthKullanicisiHazirlaAsync(status, dto);
    }

    /// <summary>
    /// Entity → Response projeksiyonu.
    /// </summary>
    protected override Expression<Func<Personel, PersonelRes>> ToDto() => entity => new PersonelRes
    {
        Id = entity.Id,
        SubeId = entity.SubeId,
        SubeAdi = _context.Subeler.Where(w => w.Id == entity.SubeId).Select(s => s.Ad).FirstOrDefault(),
        AuthUserId = entity.AuthUserId,
        KullaniciAdi = entity.KullaniciAdi,
        PersonelKodu = entity.PersonelKodu,
        Ad = entity.Ad,
        Soyad = entity.Soyad,
        Rol = entity.Rol,

        RolTanimiId = entity.RolTanimiId,
        RolTanimiAdi = entity.RolTanimi == null ? null : entity.RolTanimi.Ad,
        Aktif = entity.RowIsActive,
    };

    /// <summary>
    /// DTO → Entity dönüşümü (PIN hash'leme dahil).
    /// </summary>
    protected override Task ToEntityAsync(ref Personel entity, PersonelReq dto) => DoldurAsync(entity, dto);

    /// <summary>
    /// Silme doğrulamaları — temel kontrollere ek olarak sabit yönetici silinemez.
    /// </summary>
    protected override async Task<bool> DeleteValid(MellanexResultDto status, Personel entity)
    {
        // Base delete checks run first and a failure there short-circuits the fixed-admin check.
        if (!await base.DeleteValid(status, entity)) return false;

        if (SabitYoneticiMi(entity))
        {
            return KullanimdaHatasiVer(status, "Sistem yöneticisi hesabı silinemez; sisteme her zaman girilebilecek bir yönetici kalmalıdır.");
        }

        return true;
    }

    /// <summary>
    /// Sabit yöneticinin kilidi: pasife alınmış, silinmiş ya da rolü değiştirilmiş olsa bile
    /// aktif, silinmemiş ve kurulumun üst rolüyle geri çekilir.
    /// </summary>
    private static void SabitYoneticiyiKoru(Personel personel, PersonelRol ustRol)
    {
        // Every field is overwritten unconditionally, so whatever the request sent for activity,
        // deletion, role, role definition or code is discarded for this record.
        personel.RowIsActive = true;
        personel.RowIsDeleted = false;
        personel.Rol = ustRol;
        personel.RolTanimiId = null;
        personel.PersonelKodu = "SYS01";
    }

    /// <summary>
    /// The comparison ignores case, so a stored code of "sys01" is protected as well.
    /// </summary>
    private static bool SabitYoneticiMi(Personel personel) => string.Equals(personel.PersonelKodu, "SYS01", StringComparison.OrdinalIgnoreCase);

    /// <summary>Seçilen rol tanımından taban rolü okur; tanım yoksa (istemci doğrudan Rol gönderdiyse) dto.Rol'a düşülür.</summary>
    private async Task<PersonelRol> TabanRoluCozAsync(PersonelReq dto)
    {
        // With no role definition chosen, the client-sent role is used unchanged.
        if (!dto.RolTanimiId.HasValue) return dto.Rol;
        var taban = await _context.RolTanimlari
            .Where(w => w.Id == dto.RolTanimiId.Value && !w.RowIsDeleted)
            .Select(s => (PersonelRol?)s.TabanRol)
            .FirstOrDefaultAsync();
        // Also falls back to the client role when the definition id points at a deleted or missing
        // row.
        return taban ?? dto.Rol;
    }

    private async Task<string> PersonelKoduUretAsync()
    {
        const string onek = "PRS";
        // Deleted rows are excluded but inactive ones are kept, so a code held by a passive staff
        // member is never reissued.
        var kodlar = await Table.IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted && w.PersonelKodu.StartsWith(onek))
            .Select(s => s.PersonelKodu)
            .ToListAsync();

        // Each suffix after PRS is parsed and unparsable ones count as 0; for PRS0007, PRS0012 and
        // PRSX the maximum is 12.
        var sonSayi = kodlar
            .Select(kod => int.TryParse(kod[onek.Length..], out var sayi) ? sayi : 0)
            .DefaultIfEmpty(0)
            .Max();

        // The "0000" format pads to four digits, so a maximum of 12 yields PRS0013 and an empty
        // set yields PRS0001.
        return $"{onek}{(sonSayi + 1).ToString(new string('0', 4))}";
    }

    private async Task<bool> KullaniciAdiBenzersizMiAsync(MellanexResultDto<PersonelRes> status, PersonelReq dto)
    {
        // A blank username skips the check and counts as unique.
        if (string.IsNullOrWhiteSpace(dto.KullaniciAdi)) return true;

        // The trimmed, lower-cased form is written back to the request, so " Ali " and "ali"
        // collide and the normalized value is what gets stored.
        var kullaniciAdi = dto.KullaniciAdi.Trim().ToLowerInvariant();
        dto.KullaniciAdi = kullaniciAdi;

        return await BenzersizDegilseHataVerAsync(status, w => w.KullaniciAdi == kullaniciAdi, "Bu kullanıcı adı başka bir personelde kayıtlı.");
    }

    private async Task AuthKullanicisiHazirlaAsync(MellanexResultDto<PersonelRes> status, PersonelReq dto)
    {
        // An existing unlinked account is adopted first; a new auth user is created only when
        // adoption returns false.
        if (await SahipsizHesabiDevralAsync(dto)) return;

        var authUser = await _authKullaniciServisi.OlusturAsync(dto.Ad, dto.Soyad, dto.Rol, dto.KullaniciAdi, dto.Sifre);
        if (authUser is null)
        {
            // On failure the request's AuthUserId stays empty and status carries a Conflict.
            status.Set(System.Net.HttpStatusCode.Conflict, "Personel için auth kullanıcısı oluşturulamadı.");
            return;
        }

        dto.AuthUserId = authUser.AuthUserId;
        // The username comes back from the auth service, so the stored value follows whatever it
        // returned.
        dto.KullaniciAdi = authUser.KullaniciAdi;
    }

    private async Task<bool> SahipsizHesabiDevralAsync(PersonelReq dto)
    {
        // Adoption needs a username to look up; without one a new account is created.
        if (string.IsNullOrWhiteSpace(dto.KullaniciAdi)) return false;

        var mevcutId = await _kimlikDuzenleyici.KullaniciAdindanIdAsync(dto.KullaniciAdi);
        if (mevcutId is null) return false;

        // An account already linked to a non-deleted staff row, active or not, is left alone.
        var personelVarMi = await Table.IgnoreQueryFilters().AnyAsync(w => w.AuthUserId == mevcutId.Value && !w.RowIsDeleted);
        if (personelVarMi) return false;

        // The adopted account is renamed and given the staff member's full name; its password
        // changes only when one was sent.
        await _kimlikDuzenleyici.KullaniciAdiDegistirAsync(mevcutId.Value, dto.KullaniciAdi, $"{dto.Ad} {dto.Soyad}".Trim());
        if (!string.IsNullOrWhiteSpace(dto.Sifre))
        {
            await _kimlikDuzenleyici.SifreDegistirAsync(mevcutId.Value, dto.Sifre);
        }
        await _authKullaniciServisi.RolAtaAsync(mevcutId.Value, dto.Rol);

        dto.AuthUserId = mevcutId.Value;
        return true;
    }

    private async Task DoldurAsync(Personel entity, PersonelReq dto)
    {
        // İstemcinin doldurduğu rol serbest metin olmasın diye canlı tablodaki karşılığı esas alınır.
        dto.Rol = await TabanRoluCozAsync(dto);

        // These flags are read before any field is assigned: sabitYonetici sees the stored code,
        // so renaming SYS01 through the request does not escape protection, and rolDegisti
        // compares the stored role before it is overwritten below.
        var sabitYonetici = SabitYoneticiMi(entity);
        var mevcutKullanici = entity.AuthUserId != Guid.Empty;
        var rolDegisti = mevcutKullanici && entity.Rol != dto.Rol;
        var kullaniciAdiVerildi = mevcutKullanici && !string.IsNullOrWhiteSpace(dto.KullaniciAdi);

        // Personelin bağlı olduğu hesap sonradan başka bir hesapla değiştirilemez;
        // ilk bağlamada da hesap başka bir personele ait olmamalıdır.
        if (!mevcutKullanici && dto.AuthUserId != Guid.Empty
            && !await Table.IgnoreQueryFilters().AnyAsync(w => w.AuthUserId == dto.AuthUserId && w.Id != entity.Id && !w.RowIsDeleted))
        {
            // Only a row without an account can gain one, and only if no other non-deleted row
            // holds it; otherwise the supplied id is ignored rather than rejected.
            entity.AuthUserId = dto.AuthUserId;
        }
        // A null username keeps the stored one.
        entity.KullaniciAdi = dto.KullaniciAdi ?? entity.KullaniciAdi;
        if (!string.IsNullOrWhiteSpace(dto.PersonelKodu)) entity.PersonelKodu = dto.PersonelKodu;
        // A null or empty branch id keeps the current branch.
        if (dto.SubeId is not null && dto.SubeId != Guid.Empty) entity.SubeId = dto.SubeId.Value;
        entity.Ad = dto.Ad;
        entity.Soyad = dto.Soyad;
        entity.RolTanimiId = dto.RolTanimiId;
        entity.Rol = dto.Rol;
        entity.FcmToken = dto.FcmToken;
        if (!string.IsNullOrWhiteSpace(dto.Pin))
        {
            // The PIN is rehashed only when a new one is sent; a blank PIN keeps the stored hash.
            entity.PinHash = PinHashlayici.Hashle(dto.Pin);
        }
        entity.RowIsActive = dto.Aktif;

        if (sabitYonetici)
        {
            // Applied after the request values are copied, so the pinned values override them.
            SabitYoneticiyiKoru(entity, await _kurulumTuru.UstRolAsync());
        }

        if (rolDegisti)
        {
            // Sends entity.Rol, which for SYS01 is already the installation's top role rather than
            // the requested one.
            await _authKullaniciServisi.RolAtaAsync(entity.AuthUserId, entity.Rol);
        }

        if (kullaniciAdiVerildi)
        {
            // Reached only for an already linked account with a non-blank username.
            await _authKullaniciServisi.KullaniciAdiGuncelleAsync(entity.AuthUserId, dto.Ad, dto.Soyad, entity.KullaniciAdi);
        }

        // Şifre alanı boş gönderildiyse mevcut şifre korunur.
        if (mevcutKullanici && !string.IsNullOrWhiteSpace(dto.Sifre))
        {
            await _authKullaniciServisi.SifreGuncelleAsync(entity.AuthUserId, dto.Sifre);
        }
    }

    private async Task<bool> KullaniciSiniriAsildiMiAsync()
    {
        var sinir = _lisansModulDenetleyici.KullaniciSiniri;
        // A zero or negative limit means no limit is enforced.
        if (sinir <= 0) return false;

        var aktifKullaniciSayisi = await Table.IgnoreQueryFilters()
            .CountAsync(w => w.RowIsActive && !w.RowIsDeleted);

        // With a limit of 5, five active staff block the add while four allow it.
        return aktifKullaniciSayisi >= sinir;
    }
}
