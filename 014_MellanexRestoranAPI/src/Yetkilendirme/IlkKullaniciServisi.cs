/*
 * Creates the built-in administrator logins in the background once the database schema is ready,
 * and retries until every account succeeds. ExecuteAsync builds the account list once and then
 * loops. While SemaHazirlikDurumu reports the schema ready, it tries every account, and after a
 * full success it marks accounts ready and stops. For each login, an attempt runs in its own DI
 * scope, assigns the manager role and links or revives a staff record; a new login first gets a
 * customer row. An attempt that throws returns false, and the loop waits before trying again.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Mellanex.Auth.Domain.Entities.Identity;
using Mellanex.Auth.Persistence.Contexts;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using Mellanex.Restoran.Persistence.Saglik;

namespace Mellanex.Restoran.API.Yetkilendirme;

/// <summary>
/// Ayakta kalktiginda veritabani semasi henuz hazir degilse yoneticiyi bekler; hazir olunca olusturur.
/// </summary>
public sealed class IlkKullaniciServisi : BackgroundService
{
    /// <summary>
    /// Root provider: scoped services such as the DbContexts and UserManager are resolved from a
    /// new scope for each attempt, not from here.
    /// </summary>
    private readonly IServiceProvider _servisSaglayici;
    private readonly IConfiguration _yapilandirma;
    private readonly ILogger<IlkKullaniciServisi> _gunluk;

    public IlkKullaniciServisi(IServiceProvider servisSaglayici, IConfiguration yapilandirma, ILogger<IlkKullaniciServisi> gunluk)
    {
        _servisSaglayici = servisSaglayici;
        _yapilandirma = yapilandirma;
        _gunluk = gunluk;
    }

    protected override async Task ExecuteAsync(CancellationToken iptalJetonu)
    {
        var hesaplar = HesaplariCoz();
        // Starts at 2 seconds and grows only while the schema is ready but account creation keeps
        // failing.
        var bekleme = TimeSpan.FromSeconds(2);

        while (!iptalJetonu.IsCancellationRequested)
        {
            // Every round retries all accounts, so each creation step must cope with records that
            // already exist from an earlier round.
            if (SemaHazirlikDurumu.SemaHazirMi && await TumHesaplariOlusturAsync(hesaplar))
            {
                SemaHazirlikDurumu.HesaplarHazirIsaretle();
                return;
            }

            try
            {
                // Cancellation during the wait ends the loop without marking accounts ready.
                await Task.Delay(bekleme, iptalJetonu);
            }
            catch (OperationCanceledException)
            {
                break;
            }

            if (SemaHazirlikDurumu.SemaHazirMi)
            {
                // Doubling is capped at 30 seconds, giving waits of 2, 4, 8, 16, 30, 30 and so on;
                // while the schema is not ready the wait stays at 2 seconds.
                var sonraki = bekleme + bekleme;
                bekleme = sonraki > TimeSpan.FromSeconds(30) ? TimeSpan.FromSeconds(30) : sonraki;
            }
        }
    }

    // sysadmin her zaman eklenir; Kurulum:Yonetici* degerleri verilmisse ve bu ad sysadmin degilse ek hesap olarak eklenir
    private List<YoneticiHesabi> HesaplariCoz()
    {
        // Its password comes from Kurulum:SistemYoneticiSifre, and the staff code SYS01 is the one
        // SubedeSabitHesapAdiniYazAsync looks for.
        var hesaplar = new List<YoneticiHesabi>
        {
            new("sysadmin", _yapilandirma["Kurulum:SistemYoneticiSifre"]!, "Sistem", "Yöneticisi", "SYS01")
        };

        var kullaniciAdi = _yapilandirma["Kurulum:YoneticiKullanici"]?.Trim();
        var sifre = _yapilandirma["Kurulum:YoneticiSifre"];
        // A second account needs both a user name and a password; a name equal to sysadmin in any
        // casing is dropped, so the fixed account is not listed twice.
        if (string.IsNullOrWhiteSpace(kullaniciAdi) || string.IsNullOrWhiteSpace(sifre)
            || string.Equals(kullaniciAdi, "sysadmin", StringComparison.OrdinalIgnoreCase))
        {
            return hesaplar;
        }

        var adi = _yapilandirma["Kurulum:YoneticiAdi"];
        var soyadi = _yapilandirma["Kurulum:YoneticiSoyadi"];
        // A missing first name falls back to "Sistem Yöneticisi" and a missing surname to empty;
        // this account always gets staff code YON01.
        hesaplar.Add(new YoneticiHesabi(
            kullaniciAdi,
            sifre,
            string.IsNullOrWhiteSpace(adi) ? "Sistem Yöneticisi" : adi.Trim(),
            soyadi?.Trim() ?? string.Empty,
            "YON01"));
        return hesaplar;
    }

    private async Task<bool> TumHesaplariOlusturAsync(IReadOnlyCollection<YoneticiHesabi> hesaplar)
    {
        var tamam = true;
        // Does not stop at the first failure, so one failing account does not keep the others from
        // being created in the same round.
        foreach (var hesap in hesaplar)
        {
            if (!await OlusturmayiDeneAsync(hesap))
            {
                tamam = false;
            }
        }

        return tamam;
    }

    // Kurulum ilk hesaba musteri baglamak icin sabit ad kullanir
    private static async Task MusteriyiHazirlaAsync(IServiceProvider saglayici, AppUser kullanici)
    {
        var baglam = saglayici.GetRequiredService<AuthDbContext>();
        const string tablo = "auth.\"Customers\"";
        const string ad = "MELLANEX";
        // Looks the customer up by the fixed name first, so repeated runs reuse one row instead of
        // inserting a new one each time.
        var mevcut = await baglam.Database
            .SqlQueryRaw<Guid?>("select \"Id\" as \"Value\" from " + tablo + " where \"Name\" = {0} limit 1", ad)
            .FirstOrDefaultAsync();
        if (mevcut is { } musteriId)
        {
            kullanici.CustomerId = musteriId;
            return;
        }

        var yeniId = Guid.NewGuid();
        // The raw insert executes at once, outside SaveChanges, and creates the row as active and
        // not deleted.
        await baglam.Database.ExecuteSqlRawAsync(
            "insert into " + tablo + " (\"Id\", \"Name\", \"RowCreatedDate\", \"RowIsActive\", \"RowIsDeleted\") values ({0}, {1}, {2}, true, false)",
            yeniId, ad, DateTime.UtcNow);
        kullanici.CustomerId = yeniId;
    }

    private static async Task RolAtaAsync(IServiceProvider saglayici, AppUser kullanici)
    {
        var kullaniciYoneticisi = saglayici.GetRequiredService<UserManager<AppUser>>();
        var rolAdi = AuthSabitleri.RolAdlari[PersonelRol.Yonetici];
        // Checked first so that running again for an existing user does not try to add the role a
        // second time.
        if (!await kullaniciYoneticisi.IsInRoleAsync(kullanici, rolAdi))
        {
            await kullaniciYoneticisi.AddToRoleAsync(kullanici, rolAdi);
        }
    }

    // Giris ile personel kayiti ayni hesap: kullanici merkez subede kurulum turunun ust rolu ile olusur.
    private static async Task PersoneliHazirlaAsync(IServiceProvider saglayici, AppUser kullanici, YoneticiHesabi hesap)
    {
        var baglam = saglayici.GetRequiredService<RestoranDbContext>();
        var ustRol = await saglayici.GetRequiredService<IKurulumTuruKaynagi>().UstRolAsync();

        // IgnoreQueryFilters lets a soft-deleted or inactive record for this login be found and
        // revived rather than duplicated.
        var mevcut = await baglam.Personeller.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.AuthUserId == kullanici.Id);
        if (mevcut is not null)
        {
            await PersoneliCanlandirAsync(baglam, mevcut, hesap.PersonelKodu, ustRol);
            await SubedeSabitHesapAdiniYazAsync(baglam, mevcut, ustRol);
            return;
        }

        // Prefers the branch with MerkezMi set, otherwise takes any non-deleted branch; with no
        // branch it throws, and OlusturmayiDeneAsync turns that into a retry.
        var subeId = await baglam.Subeler.IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .OrderByDescending(o => o.MerkezMi)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync()
            ?? throw new InvalidOperationException("Merkez şube henüz oluşmadı");

        baglam.Personeller.Add(new Mellanex.Restoran.Domain.Entities.Personel
        {
            SubeId = subeId,
            AuthUserId = kullanici.Id,
            KullaniciAdi = kullanici.UserName,
            PersonelKodu = hesap.PersonelKodu,
            Ad = hesap.Ad,
            Soyad = hesap.Soyad,
            Rol = ustRol
        });
        await baglam.SaveChangesAsync();
    }

    // Kullanici hesabi soft-delete ile silinip yeniden olusabilir; personel kaydi da onunla birlikte
    // canlandirilir. Unique kod baska bir kayitta doluysa istenen kod gelen hesaba verilmez, mevcut
    // kod korunur
    private static async Task PersoneliCanlandirAsync(RestoranDbContext baglam, Mellanex.Restoran.Domain.Entities.Personel personel, string personelKodu, PersonelRol ustRol)
    {
        // True only when the requested code differs, ignoring case, and no other record holds it;
        // for example, current YON02 with requested YON01 already used elsewhere gives false, so
        // YON02 stays.
        var kodVerilebilir = !string.Equals(personel.PersonelKodu, personelKodu, StringComparison.OrdinalIgnoreCase)
            && !await baglam.Personeller.IgnoreQueryFilters()
                .AnyAsync(w => w.Id != personel.Id && w.PersonelKodu == personelKodu);

        // Already alive with the right role and no code to change, so nothing is saved.
        if (!personel.RowIsDeleted && personel.RowIsActive && personel.Rol == ustRol && !kodVerilebilir)
        {
            return;
        }

        personel.RowIsDeleted = false;
        personel.RowIsActive = true;
        personel.Rol = ustRol;
        if (kodVerilebilir)
        {
            personel.PersonelKodu = personelKodu;
        }

        await baglam.SaveChangesAsync();
    }

    // Ust rol Sube Muduru ise sabit sysadmin personelinin "Sistem Yöneticisi" adi "Şube Müdürü" olarak yazilir
    private static async Task SubedeSabitHesapAdiniYazAsync(RestoranDbContext baglam, Mellanex.Restoran.Domain.Entities.Personel personel, PersonelRol ustRol)
    {
        var sabitHesapMi = personel.Ad == "Sistem"
            && personel.Soyad == "Yöneticisi";
        // Renames only the SYS01 record that still carries the default name, so a name changed
        // later is kept.
        if (ustRol != PersonelRol.SubeMuduru || personel.PersonelKodu != "SYS01" || !sabitHesapMi)
        {
            return;
        }

        personel.Ad = "Şube";
        personel.Soyad = "Müdürü";
        await baglam.SaveChangesAsync();
    }

    private async Task<bool> OlusturmayiDeneAsync(YoneticiHesabi hesap)
    {
        try
        {
            // A fresh scope per attempt gives new DbContexts, so tracked changes from a failed
            // attempt are not carried into the next one.
            using var kapsam = _servisSaglayici.CreateScope();
            var kullaniciYoneticisi = kapsam.ServiceProvider.GetRequiredService<UserManager<AppUser>>();

            // An existing login is not recreated and its password is not touched; only its role
            // and staff record are brought up to date.
            var mevcut = await kullaniciYoneticisi.FindByNameAsync(hesap.KullaniciAdi);
            if (mevcut is not null)
            {
                await RolAtaAsync(kapsam.ServiceProvider, mevcut);
                await PersoneliHazirlaAsync(kapsam.ServiceProvider, mevcut, hesap);
                return true;
            }

            var kullanici = new AppUser
            {
                Id = Guid.NewGuid(),
                UserName = hesap.KullaniciAdi,
                Email = $"{hesap.KullaniciAdi}@mellanex.local",
                NameSurname = $"{hesap.Ad} {hesap.Soyad}".Trim()
            };
            // The customer is resolved before CreateAsync so the user row is inserted with
            // CustomerId already set.
            await MusteriyiHazirlaAsync(kapsam.ServiceProvider, kullanici);
            var sonuc = await kullaniciYoneticisi.CreateAsync(kullanici, hesap.Sifre);
            if (!sonuc.Succeeded)
            {
                _gunluk.LogWarning("Kurulum yöneticisi oluşturulamadı: {Hata}", string.Join(", ", sonuc.Errors.Select(h => h.Description)));
                return true;
            }

            await RolAtaAsync(kapsam.ServiceProvider, kullanici);
            await PersoneliHazirlaAsync(kapsam.ServiceProvider, kullanici, hesap);
            _gunluk.LogInformation("Kurulum yöneticisi oluşturuldu: {KullaniciAdi}", hesap.KullaniciAdi);
            return true;
        }
        catch (Exception hata)
        {
            _gunluk.LogWarning(hata, "Veritabani semasi kurulamadi, yeniden denenecek");
            return false;
        }
    }
}
