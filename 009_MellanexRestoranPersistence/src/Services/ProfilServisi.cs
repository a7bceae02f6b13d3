/*
 * Serves the signed-in staff member's own profile: reading it, updating name and username, setting
 * a six-digit manager code and changing the password. Each public method first loads the current
 * staff row through PersonelGetirAsync and answers NotFound if there is none, then reports
 * validation failures through the result's Set call instead of throwing. Name and username edits
 * are saved to the database and then passed to the identity editor. Password checks and changes go
 * only to the identity editor, while the manager code is stored as a hash on the staff row.
 */
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Security;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.EFCore;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services;

// Personelin kendi profilini yönetir.
public class ProfilServisi:IProfilServisi
{
    private readonly RestoranDbContext _context;
    /// <summary>
    /// Supplies the current staff id; when it yields null, every public method answers NotFound.
    /// </summary>
    private readonly IAktifPersonelServisi _aktifPersonelServisi;
    private readonly IAuthKimlikDuzenleyici _kimlikDuzenleyici;
    public ProfilServisi(RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi, IAuthKimlikDuzenleyici kimlikDuzenleyici)
    {
        _context=context;
        _aktifPersonelServisi=aktifPersonelServisi;
        _kimlikDuzenleyici=kimlikDuzenleyici;
    }
    public async Task<MellanexResultDto<PersonelRes>> ProfilimAsync()
    {
        MellanexResultDto<PersonelRes> status=new MellanexResultDto<PersonelRes>();
        Personel? personel=await PersonelGetirAsync();
        if(personel==null)
        {
            return status.Set(HttpStatusCode.NotFound,"Personel bulunamadı.");
        }
        status.Result=await CevirAsync(personel);
        return status;
    }
    public async Task<MellanexResultDto<PersonelRes>> ProfilimiGuncelleAsync(ProfilGuncellemeReq istek)
    {
        MellanexResultDto<PersonelRes> status=new MellanexResultDto<PersonelRes>();
        Personel? personel=await PersonelGetirAsync();
        if(personel==null)
        {
            return status.Set(HttpStatusCode.NotFound,"Personel bulunamadı.");
        }
        // The record lookup runs before input checks, so a missing record is reported ahead of a
        // blank name.
        if(string.IsNullOrWhiteSpace(istek.Ad) || string.IsNullOrWhiteSpace(istek.Soyad))
        {
            return status.Set(HttpStatusCode.BadRequest,"Ad ve soyad boş bırakılamaz.");
        }
        // A null result means the helper has already put Conflict on status, so returning status
        // passes that error on unchanged.
        string? yeniKullaniciAdi=await KullaniciAdiCozAsync(status,personel,istek);
        if(yeniKullaniciAdi==null)
            return status;
        personel.Ad=istek.Ad.Trim();
        personel.Soyad=istek.Soyad.Trim();
        personel.KullaniciAdi=yeniKullaniciAdi;
        // The row is saved before the identity call, so the identity side receives values that are
        // already stored; the display name sent is Ad and Soyad joined by a space.
        await _context.SaveChangesAsync();
        await _kimlikDuzenleyici.KullaniciAdiDegistirAsync(personel.AuthUserId,yeniKullaniciAdi,$"{personel.Ad} {personel.Soyad}".Trim());
        status.Result=await CevirAsync(personel);
        return status;
    }

    public async Task<MellanexResultDto<bool>> YoneticiKodumuAyarlaAsync(YoneticiKoduReq istek)
    {
        MellanexResultDto<bool> status=new MellanexResultDto<bool>();
        Personel? personel=await PersonelGetirAsync();
        if(personel==null)
        {
            return status.Set(HttpStatusCode.NotFound,"Personel bulunamadı.");
        }
        // A null code becomes empty and fails the length check. For example, " 012345 " trims to
        // six ASCII digits and passes, while "12a456" fails.
        string kod=istek.YeniKod?.Trim() ?? string.Empty;
        if(kod.Length!=6 || !kod.All(char.IsAsciiDigit))
        {
            return status.Set(HttpStatusCode.BadRequest,"Yönetici onay kodu 6 haneli bir sayı olmalıdır.");
        }
        // The current password must verify before the code changes, so a session alone cannot
        // reset it.
        bool dogru=await _kimlikDuzenleyici.SifreDogrulaAsync(personel.AuthUserId,istek.MevcutSifre);
        if(!dogru)
        {
            return status.Set(HttpStatusCode.BadRequest,"Mevcut şifreniz hatalı.");
        }
        // Only the hash of the code is kept on the row.
        personel.PinHash=PinHashlayici.Hashle(kod);
        await _context.SaveChangesAsync();
        status.Result=true;
        return status;
    }
    public async Task<MellanexResultDto<bool>> SifremiDegistirAsync(SifreDegistirmeReq istek)
    {
        MellanexResultDto<bool> status=new MellanexResultDto<bool>();
        Personel? personel=await PersonelGetirAsync();
        if(personel==null)
        {
            return status.Set(HttpStatusCode.NotFound,"Personel bulunamadı.");
        }
        // Length is measured after trimming, so "  abc  " counts as 3 characters and is rejected.
        // The trimmed value is also the one that gets set.
        if(istek.YeniSifre.Trim().Length<6)
        {
            return status.Set(HttpStatusCode.BadRequest,"Yeni şifre en az 6 karakter olmalıdır.");
        }
        bool dogru=await _kimlikDuzenleyici.SifreDogrulaAsync(personel.AuthUserId,istek.MevcutSifre);
        if(!dogru)
        {
            return status.Set(HttpStatusCode.BadRequest,"Mevcut şifreniz hatalı.");
        }
        bool degistirildi=await _kimlikDuzenleyici.SifreDegistirAsync(personel.AuthUserId,istek.YeniSifre.Trim());
        if(!degistirildi)
        {
            return status.Set(HttpStatusCode.BadRequest,"Şifre değiştirilemedi. Lütfen tekrar deneyin.");
        }
        status.Result=true;
        return status;
    }

    // Yeni kullanıcı adı geçerse VE eskisinden farklıysa onu döner; aksi hâlde
    // null (hata zaten set edilmiş) ya da mevcut ad (değişiklik yok).
    private async Task<string?> KullaniciAdiCozAsync(MellanexResultDto<PersonelRes> status,Personel personel,ProfilGuncellemeReq istek)
    {
        if(string.IsNullOrWhiteSpace(istek.KullaniciAdi))
        {
            return personel.KullaniciAdi;
        }
        // Usernames are compared and stored as trimmed lowercase text, so " Kasa1 " becomes
        // "kasa1".
        string yeniKullaniciAdi=istek.KullaniciAdi.Trim().ToLowerInvariant();
        // Matching the stored name means there is no change, so the uniqueness query is skipped.
        if(yeniKullaniciAdi==personel.KullaniciAdi)
        {
            return personel.KullaniciAdi;
        }
        // Global filters are bypassed and deleted rows are excluded explicitly, so any live row
        // counts as a clash. The current staff member's own row is left out.
        bool mevcut=await _context.Personeller.IgnoreQueryFilters().AnyAsync(w=>w.Id!=personel.Id && w.KullaniciAdi==yeniKullaniciAdi && !w.RowIsDeleted);
        if(mevcut)
        {
            status.Set(HttpStatusCode.Conflict,"Bu kullanıcı adı başka bir personelde kayıtlı.");
            return null;
        }
        return yeniKullaniciAdi;
    }

    private async Task<Personel?> PersonelGetirAsync()
    {
        Guid? personelId=await _aktifPersonelServisi.IdGetirAsync();
        if(personelId==null)
        {
            return null;
        }
        // Filters are ignored here too; only the soft-delete flag hides a record.
        return await _context.Personeller.IgnoreQueryFilters().FirstOrDefaultAsync(w=>w.Id==personelId.Value && !w.RowIsDeleted);
    }
    private async Task<PersonelRes> CevirAsync(Personel personel)
    {
        // The branch name is null when no branch row matches SubeId.
        string? subeAdi=await _context.Subeler.IgnoreQueryFilters().Where(w=>w.Id==personel.SubeId).Select(s=>s.Ad).FirstOrDefaultAsync();
        return new PersonelRes
        {
            Id=personel.Id,
            SubeId=personel.SubeId,
            SubeAdi=subeAdi,
            AuthUserId=personel.AuthUserId,
            KullaniciAdi=personel.KullaniciAdi,
            PersonelKodu=personel.PersonelKodu,
            Ad=personel.Ad,
            Soyad=personel.Soyad,
            Rol=personel.Rol,
            Aktif=personel.RowIsActive
        };
    }
}
