/*
 * Starts, checks and ends staff sessions, each tied to one staff member and one device.
 * BaslatAsync rejects a blank device id or an unknown staff member, then runs licence,
 * app-versus-role and module-permission checks. It then finds, revives or creates the device
 * record under quota limits and closes conflicting sessions. Finally it opens or reuses the
 * session, saves everything in one SaveChangesAsync call and publishes a close event.
 * GecersizlikNedeniAsync decides whether a device still counts as logged in, allowing a 30-second
 * grace for freshly issued tokens. Every query bypasses global filters with IgnoreQueryFilters and
 * checks RowIsDeleted itself, and the private helpers only stage changes.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System.Net;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Taşıyıcı-bağımsız oturum hizmeti.
/// </summary>
public partial class OturumServisi : IOturumServisi
{
    private Contexts.RestoranDbContext _context;
    private IAktifPersonelServisi _aktifPersonelServisi;
    private IOlayYayinServisi _olayYayinServisi;
    private Mellanex.Restoran.Application.Abstractions.Lisans.ILisansModulDenetleyici _lisansModulDenetleyici;
    private IYetkiServisi _yetkiServisi;
    private IKurulumTuruKaynagi _kurulumTuru;
    /// <summary>
    /// Used as the device name when the request leaves CihazAdi blank or whitespace.
    /// </summary>
    private const string VarsayilanCihazAdi = "Adsiz cihaz";

    /// <summary>Oturum hizmetini DI'lan bilesenlerle birlikte olusturur.</summary>
    public OturumServisi(Mellanex.Restoran.Persistence.Contexts.RestoranDbContext context, IAktifPersonelServisi aktifPersonelServisi, IOlayYayinServisi olayYayinServisi, Mellanex.Restoran.Application.Abstractions.Lisans.ILisansModulDenetleyici lisansModulDenetleyici, IYetkiServisi yetkiServisi, IKurulumTuruKaynagi kurulumTuru)
    {
        this._context = context;
        this._aktifPersonelServisi = aktifPersonelServisi;
        this._olayYayinServisi = olayYayinServisi;
        this._lisansModulDenetleyici = lisansModulDenetleyici;
        this._yetkiServisi = yetkiServisi;
        this._kurulumTuru = kurulumTuru;
    }

    /// <summary>Personelin oturumunu (personel+cihaz) baslatir veya yeniden girisi yapar; tek oturum ilkesini uygular.</summary>
    public async Task<MellanexResultDto<OturumRes>> BaslatAsync(OturumBaslatReq req)
    {
        MellanexResultDto<OturumRes> status = new MellanexResultDto<OturumRes>();
        if (string.IsNullOrWhiteSpace(req.CihazKimligi))
        {
            return status.Set(HttpStatusCode.BadRequest, "Cihaz kimliği zorunludur.");
        }
        PersonelRes personelRes = await this._aktifPersonelServisi.GetirAsync();
        if (personelRes == null)
        {
            return status.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");
        }
        // The checks are chained with ??, so the first non-null message wins and later checks do
        // not run. The order is licence, then mobile app versus role, then module permission.
        string hata = UygulamaLisansHatasi(req.Uygulama)
            ?? await this.MobilUygulamaHatasiAsync(personelRes.Rol, req.Uygulama)
            ?? await this.ModulYetkisiniDenetleAsync(personelRes.Rol, req.Uygulama);
        if (hata != null)
        {
            return status.Set(HttpStatusCode.Forbidden, hata);
        }
        // On a quota failure the helper has already written Forbidden and the message into status,
        // so status is returned unchanged.
        Cihaz? cihaz = await this.CihaziGetirVeyaOlusturAsync(req, status);
        if (cihaz == null)
        {
            return status;
        }
        // Collects device ids from three closing steps: this person on other devices, other people
        // on this device, and the oldest waiter devices over the limit. A device id can appear
        // more than once.
        List<string> kapatilan = await this.DigerOturumlariKapatAsync(personelRes.Id, cihaz.Id);
        kapatilan.AddRange(await this.CihazdakiDigerKullanicilariKapatAsync(cihaz, personelRes.Id));
        kapatilan.AddRange(await this.GarsonKotasiFifoKapatAsync(cihaz));
        PersonelOturum oturum = await this.OturumAcAsync(personelRes.Id, cihaz.Id);
        // One save commits the device changes, the closures and the new or reused session
        // together. The event goes out only if this save does not throw.
        await this._context.SaveChangesAsync(new System.Threading.CancellationToken());
        await this.OturumKapatmaOlayiYayinlaAsync(personelRes.Id, cihaz.CihazKimligi, kapatilan);
        status.Result = new OturumRes()
        {
            Id = oturum.Id,
            PersonelId = personelRes.Id,
            PersonelAdi = string.Concat(personelRes.Ad, " ", personelRes.Soyad).Trim(),
            CihazId = cihaz.Id,
            CihazKimligi = cihaz.CihazKimligi,
            CihazAdi = cihaz.Ad,
            Uygulama = cihaz.Uygulama,
            BaslangicTarihi = oturum.BaslangicTarihi,
            SonIstekTarihi = oturum.SonIstekTarihi,
            KapatilanOturumSayisi = kapatilan.Count
        };
        return status;
    }

    /// <summary>Personelin o anki cihaz oturumunu gecerli sayar mi.</summary>
    public async Task<bool> OturumGecerliMiAsync(Guid personelId, string cihazKimligi)
    {
        // Passes no token time, so the 30-second grace in TazeGirisMi never applies here.
        return await this.GecersizlikNedeniAsync(personelId, cihazKimligi, null) == OturumGecersizlikNedeni.Yok;
    }

    /// <summary>
    /// Cihazdaki oturumun neden gecersiz oldugunu belirler. Cihazin oturumu kapatilmis ve baska bir cihazda
    /// acik oturum varsa, jeton son kapanistan sonra ve 30 saniye icinde uretildiyse oturum yine gecerli sayilir.
    /// </summary>
    public async Task<OturumGecersizlikNedeni> GecersizlikNedeniAsync(Guid personelId, string cihazKimligi, DateTime? jetonUretimTarihi = null)
    {
        // A blank device id is treated as valid rather than rejected.
        if (string.IsNullOrWhiteSpace(cihazKimligi))
        {
            return OturumGecersizlikNedeni.Yok;
        }
        // Loads every non-deleted session of the person, open and closed, keeping only the closing
        // time and device id.
        var oturumlar = await this._context.PersonelOturumlari.IgnoreQueryFilters()
            .Where(w => w.PersonelId == personelId && !w.RowIsDeleted)
            .Select(s => new { s.KapanisTarihi, s.Cihaz.CihazKimligi })
            .ToListAsync(new System.Threading.CancellationToken());
        if (oturumlar.Any(o => !o.KapanisTarihi.HasValue && o.CihazKimligi == cihazKimligi))
        {
            return OturumGecersizlikNedeni.Yok;
        }
        bool baskaCihazdaAcik = oturumlar.Any(o => !o.KapanisTarihi.HasValue && o.CihazKimligi != cihazKimligi);
        List<DateTime> kapanislar = oturumlar
            .Where(o => o.CihazKimligi == cihazKimligi && o.KapanisTarihi.HasValue)
            .Select(o => o.KapanisTarihi!.Value)
            .ToList();
        // The session stays valid when no other device holds an open session, or when this device
        // has no closed session at all, for example a person with no sessions.
        if (!baskaCihazdaAcik || kapanislar.Count == 0)
        {
            return OturumGecersizlikNedeni.Yok;
        }
        // Compares the token against the latest closure on this device. If it is not fresh, the
        // reason reported is that the account is open elsewhere.
        return OturumServisi.TazeGirisMi(jetonUretimTarihi, kapanislar.Max()) ? OturumGecersizlikNedeni.Yok : OturumGecersizlikNedeni.HesapBaskaCihazda;
    }

    /// <summary>
    /// Both times are relabelled as UTC with SpecifyKind, not converted. The token must be strictly
    /// later than the last closure and at most 30 seconds old. For a closure at 12:00:00 and a
    /// token at 12:00:10, a check at 12:00:35 (25 s) passes and one at 12:00:45 (35 s) fails.
    /// </summary>
    private static bool TazeGirisMi(DateTime? jetonUretimTarihi, DateTime sonKapanis)
    {
        if (!jetonUretimTarihi.HasValue)
        {
            return false;
        }
        DateTime universalTime = DateTime.SpecifyKind(jetonUretimTarihi.Value, DateTimeKind.Utc);
        if (universalTime <= DateTime.SpecifyKind(sonKapanis, DateTimeKind.Utc))
        {
            return false;
        }
        return DateTime.UtcNow - universalTime <= TimeSpan.FromSeconds(30);
    }

    /// <summary>Belirtilen cihazdaki aktif oturumu kapatir (cikis).</summary>
    public async Task<MellanexResultDto> KapatAsync(Guid personelId, string cihazKimligi)
    {
        // Closes every open session of this person on the device with exactly this id. With no
        // match it still saves and returns an empty success result.
        List<PersonelOturum> list = await this._context.PersonelOturumlari.IgnoreQueryFilters()
            .Where(w => w.PersonelId == personelId && w.KapanisTarihi == null && !w.RowIsDeleted && w.Cihaz.CihazKimligi == cihazKimligi)
            .ToListAsync(new System.Threading.CancellationToken());
        foreach (PersonelOturum personelOturum in list)
        {
            personelOturum.KapanisTarihi = new DateTime?(DateTime.UtcNow);
        }
        await this._context.SaveChangesAsync(new System.Threading.CancellationToken());
        return new MellanexResultDto();
    }

    /// <summary>
    /// Returns null when the licence enables the app, otherwise the licence-missing message.
    /// </summary>
    private string UygulamaLisansHatasi(CihazUygulamasi uygulama) =>
        Mellanex.Restoran.Application.Lisans.UygulamaLisansKurali.AcikMi(uygulama, this._lisansModulDenetleyici.AnahtarSurumu, this._lisansModulDenetleyici.ModulAcikMi)
            ? null : LisansSabitleri.UygulamaLisansiYok;

    /// <summary>
    /// MudurMobil is allowed only for SubeMuduru. BossMobil is refused for SubeMuduru and for
    /// anyone on a branch-type installation. Other apps pass.
    /// </summary>
    private async Task<string> MobilUygulamaHatasiAsync(PersonelRol rol, CihazUygulamasi uygulama)
    {
        if (uygulama == CihazUygulamasi.MudurMobil)
        {
            string str = (rol == PersonelRol.SubeMuduru ? null : "Müdür uygulamasını yalnız şube müdürleri kullanabilir. Merkez yöneticileri Boss uygulamasını kullanır.");
            return str;
        }
        if (uygulama != CihazUygulamasi.BossMobil)
        {
            return null;
        }
        bool subeMi = rol == PersonelRol.SubeMuduru;
        // The installation type is queried only when the role is not SubeMuduru.
        if (!subeMi)
        {
            subeMi = await this._kurulumTuru.SubeKurulumuMuAsync();
        }
        return subeMi ? "Şube müdürleri Boss uygulamasını kullanamaz. Şube verileri için Müdür uygulamasını kullanın." : null;
    }

    private async Task<string> ModulYetkisiniDenetleAsync(PersonelRol rol, CihazUygulamasi uygulama)
    {
        // Apps with no mapped permission code need no module permission.
        if (!YetkiSabitleri.UygulamaYetkileri.TryGetValue(uygulama, out string yetkiKodu))
        {
            return null;
        }
        // Roles with no defined permissions are let through, so only defined roles are checked
        // against the code.
        if (!await this._yetkiServisi.RolTanimliMiAsync(rol))
        {
            return null;
        }
        if (await this._yetkiServisi.RolYetkiliMiAsync(rol, yetkiKodu))
        {
            return null;
        }
        // Falls back to the enum name when the permission code has no display name.
        string modulAdi = YetkiSabitleri.ModulAdlari.TryGetValue(yetkiKodu, out string ad) ? ad : uygulama.ToString();
        return string.Format("{0} için yetkiniz yok. Yöneticinizden rolünüze bu modülü açmasını isteyin.", modulAdi);
    }

    private async Task<Cihaz?> CihaziGetirVeyaOlusturAsync(OturumBaslatReq req, MellanexResultDto<OturumRes> status)
    {
        // The trimmed id is used both for lookup and as the id of a newly created device.
        string _kimlik = req.CihazKimligi.Trim();
        Cihaz? cihaz = await this._context.Cihazlar.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.CihazKimligi == _kimlik, new System.Threading.CancellationToken());
        // A missing or soft-deleted device counts as a new device for the quota, so nothing is
        // excluded from the count.
        if (cihaz == null || cihaz.RowIsDeleted)
        {
            string str = await this.KotaHatasiCozAsync(req.Uygulama, null);
            if (str != null)
            {
                status.Set(HttpStatusCode.Forbidden, str);
                return null;
            }
            string cihazAdi = (string.IsNullOrWhiteSpace(req.CihazAdi) ? VarsayilanCihazAdi : req.CihazAdi.Trim());
            // A soft-deleted row is revived under its existing Id. Its IP address is filled only
            // if none is stored.
            if (cihaz != null)
            {
                cihaz.RowIsDeleted = false;
                cihaz.RowIsActive = true;
                cihaz.Ad = cihazAdi;
                cihaz.Uygulama = req.Uygulama;
                cihaz.SonGorulmeTarihi = DateTime.UtcNow;
                if (cihaz.IpAdresi == null)
                {
                    cihaz.IpAdresi = req.IpAdresi;
                }
            }
            else
            {
                cihaz = new Cihaz()
                {
                    CihazKimligi = _kimlik,
                    Ad = cihazAdi,
                    Uygulama = req.Uygulama,
                    SonGorulmeTarihi = DateTime.UtcNow,
                    IpAdresi = req.IpAdresi
                };
                await this._context.Cihazlar.AddAsync(cihaz, new System.Threading.CancellationToken());
            }
            return cihaz;
        }
        // An existing device moving to another app type is checked against the new type's quota,
        // leaving itself out of the count. A device staying on the same type skips the quota
        // check.
        if (cihaz.Uygulama != req.Uygulama)
        {
            string kotaHatasi = await this.KotaHatasiCozAsync(req.Uygulama, new Guid?(cihaz.Id));
            if (kotaHatasi != null)
            {
                status.Set(HttpStatusCode.Forbidden, kotaHatasi);
                return null;
            }
        }
        cihaz.SonGorulmeTarihi = DateTime.UtcNow;
        cihaz.Uygulama = req.Uygulama;
        if (cihaz.IpAdresi == null)
        {
            cihaz.IpAdresi = req.IpAdresi;
        }
        return cihaz;
    }

    /// <summary>
    /// Exempt apps and the waiter app skip this check, because waiter devices are limited by
    /// eviction in GarsonKotasiFifoKapatAsync instead.
    /// </summary>
    private async Task<string?> KotaHatasiCozAsync(CihazUygulamasi uygulama, Guid? haricTutulanCihazId = null)
    {
        if (((IEnumerable<CihazUygulamasi>)CihazSabitleri.KotaDisiUygulamalar).Contains<CihazUygulamasi>(uygulama))
        {
            return null;
        }
        if (OturumServisi.GarsonUygulamasiMi(uygulama))
        {
            return null;
        }
        // A per-type limit of zero or less falls back to the overall device limit, and a result of
        // zero or less means unlimited.
        int sinir = this._lisansModulDenetleyici.CihazTuruSiniri(uygulama);
        if (sinir <= 0)
        {
            sinir = this._lisansModulDenetleyici.CihazSiniri;
        }
        if (sinir <= 0)
        {
            return null;
        }
        // Rejects when the non-deleted devices of this type reach the limit. With a limit of 3,
        // two devices pass and three are refused.
        if (await this._context.Cihazlar.IgnoreQueryFilters().CountAsync(w => !w.RowIsDeleted && w.Uygulama == uygulama && (haricTutulanCihazId == null || w.Id != haricTutulanCihazId), new System.Threading.CancellationToken()) < sinir)
        {
            return null;
        }
        return string.Format("Lisansınızdaki {0} cihaz kotası ({1}) doldu. Kullanılmayan bir {0} cihazını Yönetim > Cihazlar ekranından kaldırın ya da ek cihaz hakkı için müşteri temsilcinizle iletişime geçin.", CihazSabitleri.TurAdi(uygulama), sinir);
    }

    private static bool GarsonUygulamasiMi(CihazUygulamasi uygulama)
    {
        return uygulama == CihazUygulamasi.GarsonMobil;
    }

    private async Task<List<string>> DigerOturumlariKapatAsync(Guid personelId, Guid cihazId)
    {
        // The Include is needed to read the device id of each closed session.
        List<PersonelOturum> list = await this._context.PersonelOturumlari.IgnoreQueryFilters().Include(i => i.Cihaz)
            .Where(w => w.PersonelId == personelId && w.KapanisTarihi == null && !w.RowIsDeleted && w.CihazId != cihazId)
            .ToListAsync(new System.Threading.CancellationToken());
        foreach (PersonelOturum personelOturum in list)
        {
            personelOturum.KapanisTarihi = new DateTime?(DateTime.UtcNow);
        }
        // Gives one entry per closed session, so two sessions on the same device yield its id
        // twice.
        List<string> list1 = (
            from s in list
            select s.Cihaz.CihazKimligi).ToList<string>();
        return list1;
    }

    private async Task<List<string>> CihazdakiDigerKullanicilariKapatAsync(Cihaz cihaz, Guid personelId)
    {
        // Guard for a device whose Id has not been assigned yet. No session can point at it, so
        // there is nothing to close.
        if (cihaz.Id == Guid.Empty)
        {
            return new List<string>();
        }
        List<PersonelOturum> list = await this._context.PersonelOturumlari.IgnoreQueryFilters()
            .Where(w => w.CihazId == cihaz.Id && w.PersonelId != personelId && w.KapanisTarihi == null && !w.RowIsDeleted)
            .ToListAsync(new System.Threading.CancellationToken());
        foreach (PersonelOturum personelOturum in list)
        {
            personelOturum.KapanisTarihi = new DateTime?(DateTime.UtcNow);
        }
        // Reports this device's id once, however many other users were closed.
        return (list.Count == 0 ? new List<string>() : new List<string>(1)
        {
            cihaz.CihazKimligi
        });
    }

    /// <summary>
    /// Runs only for waiter devices. It uses the per-type limit, falling back to GarsonSiniri, and
    /// zero or less means unlimited.
    /// </summary>
    private async Task<List<string>> GarsonKotasiFifoKapatAsync(Cihaz cihaz)
    {
        if (cihaz.Uygulama != CihazUygulamasi.GarsonMobil)
        {
            return new List<string>();
        }
        int sinir = this._lisansModulDenetleyici.CihazTuruSiniri(CihazUygulamasi.GarsonMobil);
        if (sinir <= 0)
        {
            sinir = this._lisansModulDenetleyici.GarsonSiniri;
        }
        if (sinir <= 0)
        {
            return new List<string>();
        }
        // Only other, non-deleted waiter devices that have open sessions are considered.
        List<PersonelOturum> list = await this._context.PersonelOturumlari.IgnoreQueryFilters().Include(i => i.Cihaz)
            .Where(w => w.KapanisTarihi == null && !w.RowIsDeleted && w.CihazId != cihaz.Id && w.Cihaz.Uygulama == CihazUygulamasi.GarsonMobil && !w.Cihaz.RowIsDeleted)
            .OrderBy(o => o.BaslangicTarihi)
            .ToListAsync(new System.Threading.CancellationToken());
        // Keeps the earliest open session of each device and orders the devices by it, oldest
        // first.
        List<PersonelOturum> enEskiOturumlar = (from g in list
                   group g by g.CihazId into gr
                   select gr.OrderBy(x => x.BaslangicTarihi).First() into o
                   orderby o.BaslangicTarihi
                   select o).ToList();
        List<string> strs = new List<string>();
        // Evicts the oldest devices until fewer than the limit remain, leaving room for the
        // current device. With a limit of 3 and 4 other devices, two are evicted, leaving 2 plus
        // this one.
        while (enEskiOturumlar.Count >= sinir && enEskiOturumlar.Count > 0)
        {
            PersonelOturum enEski = enEskiOturumlar[0];
            enEskiOturumlar.RemoveAt(0);
            List<PersonelOturum> cihazOturumlari = (
                from w in list
                where w.CihazId == enEski.CihazId
                select w).ToList<PersonelOturum>();
            // Every open session on the evicted device is closed, not only the earliest.
            foreach (PersonelOturum personelOturum in cihazOturumlari)
            {
                personelOturum.KapanisTarihi = new DateTime?(DateTime.UtcNow);
            }
            // Without a loaded device, the sessions are still closed, but the device is not
            // soft-deleted or reported.
            if (enEski.Cihaz == null)
            {
                continue;
            }
            enEski.Cihaz.RowIsDeleted = true;
            enEski.Cihaz.RowIsActive = false;
            strs.Add(enEski.Cihaz.CihazKimligi);
        }
        return strs;
    }

    /// <summary>
    /// An already open session for the same person and device is reused. Only SonIstekTarihi is
    /// refreshed and BaslangicTarihi is kept.
    /// </summary>
    private async Task<PersonelOturum> OturumAcAsync(Guid personelId, Guid cihazId)
    {
        PersonelOturum? personelOturum = await this._context.PersonelOturumlari.IgnoreQueryFilters()
            .FirstOrDefaultAsync(w => w.PersonelId == personelId && w.CihazId == cihazId && w.KapanisTarihi == null && !w.RowIsDeleted, new System.Threading.CancellationToken());
        if (personelOturum != null)
        {
            personelOturum.SonIstekTarihi = DateTime.UtcNow;
            return personelOturum;
        }
        PersonelOturum yeniOturum = new PersonelOturum()
        {
            PersonelId = personelId,
            CihazId = cihazId,
            BaslangicTarihi = DateTime.UtcNow,
            SonIstekTarihi = DateTime.UtcNow
        };
        await this._context.PersonelOturumlari.AddAsync(yeniOturum, new System.Threading.CancellationToken());
        return yeniOturum;
    }

    private Task OturumKapatmaOlayiYayinlaAsync(Guid personelId, string yeniCihazKimligi, List<string> kapatilanCihazlar)
    {
        // Nothing is published when no session was closed.
        if (kapatilanCihazlar.Count == 0)
        {
            return Task.CompletedTask;
        }
        // The payload names the person, the device just logged into and the collected list of
        // closed device ids.
        return this._olayYayinServisi.YayinlaAsync(OlayKanal.Oturum, "PersonelOturum", personelId, "OturumKapatildi", new { PersonelId = personelId, YeniCihazKimligi = yeniCihazKimligi, KapatilanCihazlar = kapatilanCihazlar });
    }
}
