/*
 * Drives the first-run setup of the restaurant system and reports how far that setup has gone. The
 * system counts as being in setup mode while no undeleted Yonetici or SubeMuduru account exists.
 * IlkYoneticiOlusturAsync is only allowed during that phase. The other steps save the installation
 * type, a kitchen station or printer, a hall with tables, and a category with products. Each step
 * is an upsert that reactivates or updates matching rows instead of duplicating them. Every step
 * ends by calling DurumGetirAsync, which merges the license summary with data-presence checks into
 * one KurulumDurumRes. All steps share one RestoranDbContext.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Kurulum;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Domain.Hesaplamalar;
using Mellanex.Restoran.Domain.Kodlar;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>
/// Sistemi ilk kez ayağa kaldırma (kurulum) akışının arka uç servisi.
/// </summary>
public class KurulumDurumServisi : IKurulumDurumServisi
{
    /// <summary>
    /// Every query bypasses global filters with IgnoreQueryFilters and excludes RowIsDeleted rows
    /// by hand. As a result, inactive rows are still found and reactivated rather than inserted a
    /// second time.
    /// </summary>
    private readonly RestoranDbContext context;
    private readonly IIsletmeProfilKaynagi profilKaynagi;
    private readonly ILisansModulDenetleyici lisansModulDenetleyici;
    private readonly IPersonelService personelService;
    private readonly IAktifSubeSaglayici aktifSubeSaglayici;
    /// <summary>
    /// Supplies the expected installation type, which takes precedence over both the request and
    /// the profile. OnbellegiTemizle is called on it only after the type has been saved.
    /// </summary>
    private readonly IKurulumTuruKaynagi kurulumTuru;

    public KurulumDurumServisi(RestoranDbContext context, IIsletmeProfilKaynagi profilKaynagi, ILisansModulDenetleyici lisansModulDenetleyici, IPersonelService personelService, IAktifSubeSaglayici aktifSubeSaglayici, IKurulumTuruKaynagi kurulumTuru)
    {
        this.context = context;
        this.profilKaynagi = profilKaynagi;
        this.lisansModulDenetleyici = lisansModulDenetleyici;
        this.personelService = personelService;
        this.aktifSubeSaglayici = aktifSubeSaglayici;
        this.kurulumTuru = kurulumTuru;
    }

    /// <summary>
    /// Silinmemiş bir Yönetici ya da Şube Müdürü hesabı yoksa sistem kurulum modundadır.
    /// </summary>
    public async Task<bool> KurulumModuMuAsync()
    {
        // Inactive accounts still count here because only RowIsDeleted is checked. Deactivating
        // the last manager therefore does not return the system to setup mode.
        return !await context.Personeller.IgnoreQueryFilters().AnyAsync(w => !w.RowIsDeleted && (w.Rol == PersonelRol.Yonetici || w.Rol == PersonelRol.SubeMuduru));
    }

    public async Task<MellanexResultDto<KurulumDurumRes>> IlkYoneticiOlusturAsync(KurulumYoneticiReq req)
    {
        MellanexResultDto<KurulumDurumRes> sonuc = new();
        // Once any manager-level account exists, the method answers Conflict, so it cannot be used
        // to add further administrators.
        if (!(await KurulumModuMuAsync()))
        {
            return sonuc.Set(HttpStatusCode.Conflict, "Sistemde zaten bir yönetici hesabı var. Giriş yapıp kuruluma devam edin.");
        }
        Guid subeId = await aktifSubeSaglayici.VarsayilanSubeIdGetirAsync();
        // The username is trimmed and lowercased, so " Ali " becomes "ali". The password is passed
        // through unchanged.
        PersonelReq yeniPersonel = new()
        {
            SubeId = subeId,
            Ad = req.Ad.Trim(),
            Soyad = req.Soyad.Trim(),
            KullaniciAdi = req.KullaniciAdi.Trim().ToLowerInvariant(),
            Sifre = req.Sifre,
            Rol = PersonelRol.Yonetici,
            Aktif = true
        };
        MellanexResultDto<PersonelRes> kaydet = await personelService.AddAsync(yeniPersonel);
        if (!kaydet.IsSuccess || kaydet.Result == null)
        {
            // The error message falls back in order: the service's Msg, then its Detail, then the
            // fixed text.
            return sonuc.Set(HttpStatusCode.BadRequest, kaydet.Msg ?? kaydet.Detail ?? "Yönetici hesabı oluşturulamadı. Kullanıcı adı kullanımda olabilir.");
        }
        // On success the result carries the full setup status, so the caller can move to the next
        // step.
        sonuc.Result = await DurumGetirAsync();
        return sonuc;
    }

    /// <summary>
    /// Kurulumun yerel şube mi yoksa merkez mi olduğunu <c>Sube.MerkezMi</c> üzerinde kaydeder.
    /// </summary>
    public async Task<KurulumDurumRes> KurulumTuruKaydetAsync(KurulumTuruReq req)
    {
        // Sorting by MerkezMi descending picks a branch marked as centre if there is one,
        // otherwise any undeleted branch. With no branch, nothing is saved and only the status is
        // returned.
        Sube? merkez = await context.Subeler.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).OrderByDescending(o => o.MerkezMi).FirstOrDefaultAsync();
        if (merkez != null)
        {
            // The requested value can be overridden by the expected type or the license profile.
            bool subeKurulumuMu = LisansaUygunTur(req.SubeKurulumuMu);
            // The choice is stored inverted: a branch installation gives MerkezMi = false, a
            // central one gives true.
            merkez.MerkezMi = !subeKurulumuMu;
            if (!string.IsNullOrWhiteSpace(req.SubeAdi))
            {
                merkez.Ad = req.SubeAdi.Trim();
            }
            await context.SaveChangesAsync();
            kurulumTuru.OnbellegiTemizle();
            // Runs after the branch row is saved, so account roles always follow the type just
            // persisted.
            await UstRolHesaplariniEsitleAsync(subeKurulumuMu);
        }
        return await DurumGetirAsync();
    }

    /// <summary>
    /// Beklenen kurulum türü varsa ona, yoksa lisans profiline, o da yoksa istenen değere göre karar verir.
    /// </summary>
    private bool LisansaUygunTur(bool istenen)
    {
        if (kurulumTuru.BeklenenTur.HasValue)
        {
            // For example, a BeklenenTur of Sube returns true even if the request asked for a
            // central installation. With no expected type and no profile, the requested value is
            // used.
            return kurulumTuru.BeklenenTur == KurulumTuru.Sube;
        }
        return profilKaynagi.Profil?.SubeKurulumuMu ?? istenen;
    }

    /// <summary>
    /// Kurulum türü değiştiğinde özel rol tanımı olmayan üst rol hesaplarını (Yönetici ↔ Şube Müdürü) yeni türe uydurur.
    /// </summary>
    private async Task UstRolHesaplariniEsitleAsync(bool subeKurulumuMu)
    {
        // A branch installation demotes Yonetici accounts to SubeMuduru, and a central
        // installation promotes SubeMuduru accounts back to Yonetici.
        PersonelRol eskiRol = subeKurulumuMu ? PersonelRol.Yonetici : PersonelRol.SubeMuduru;
        PersonelRol yeniRol = subeKurulumuMu ? PersonelRol.SubeMuduru : PersonelRol.Yonetici;
        string[] sabitKodlar = ["SYS01", "YON01"];
        // Accounts with a custom role definition are never touched. When demoting, every matching
        // Yonetici account changes. When promoting, only the fixed SYS01 and YON01 accounts
        // change, so real branch managers stay branch managers.
        List<Personel> mevcut = await context.Personeller
            .IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted && w.Rol == eskiRol && w.RolTanimiId == null && (subeKurulumuMu || sabitKodlar.Contains(w.PersonelKodu)))
            .ToListAsync();
        // Returns early when nothing matches, which skips an empty save.
        if (mevcut.Count == 0)
        {
            return;
        }
        foreach (Personel hesap in mevcut)
        {
            hesap.Rol = yeniRol;
            // Only SYS01 is renamed; YON01 keeps its name when its role changes.
            if (hesap.PersonelKodu == "SYS01")
            {
                SabitHesapAdiniYaz(hesap, subeKurulumuMu);
            }
        }
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// SYS01 hesabının ad/soyadını kurulum türüne göre yazar: şube kurulumunda 'Şube Müdürü', aksi halde 'Sistem Yöneticisi'.
    /// </summary>
    private static void SabitHesapAdiniYaz(Personel hesap, bool subeKurulumuMu)
    {
        hesap.Ad = subeKurulumuMu ? "Şube" : "Sistem";
        hesap.Soyad = subeKurulumuMu ? "Müdürü" : "Yöneticisi";
    }

    /// <summary>
    /// Mutfak kurulumu: KDS kullanılacaksa bir istasyon, aksi halde bir mutfak yazıcısı (upsert).
    /// </summary>
    public async Task<KurulumDurumRes> MutfakKurAsync(KurulumMutfakReq req)
    {
        Guid subeId = await aktifSubeSaglayici.VarsayilanSubeIdGetirAsync();
        // Only one kitchen target is prepared per call: a KDS station, or else a printer.
        if (req.KdsKullanilacakMi)
        {
            await IstasyonuGarantileAsync(subeId, req.IstasyonAdi);
            return await DurumGetirAsync();
        }
        await MutfakYazicisiniGarantileAsync(subeId, req);
        return await DurumGetirAsync();
    }

    private async Task IstasyonuGarantileAsync(Guid subeId, string? istasyonAdi)
    {
        // A blank name falls back to "Mutfak". The lookup compares names case-insensitively within
        // the branch.
        string ad = string.IsNullOrWhiteSpace(istasyonAdi) ? "Mutfak" : istasyonAdi.Trim();
        KdsIstasyon? mevcut = await context.KdsIstasyonlari.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.Ad.ToLower() == ad.ToLower());
        if (mevcut != null)
        {
            // An existing station is only reactivated; its name and order stay as they were.
            mevcut.RowIsActive = true;
            await context.SaveChangesAsync();
            return;
        }
        context.KdsIstasyonlari.Add(new KdsIstasyon { SubeId = subeId, Ad = ad, Sira = 1, RowIsActive = true });
        await context.SaveChangesAsync();
    }

    private async Task MutfakYazicisiniGarantileAsync(Guid subeId, KurulumMutfakReq req)
    {
        // Without a printer address the step saves nothing, yet the caller still returns the
        // current status.
        if (string.IsNullOrWhiteSpace(req.YaziciAdresi))
        {
            return;
        }
        string yaziciAdi = string.IsNullOrWhiteSpace(req.YaziciAdi) ? "Mutfak Yazıcısı" : req.YaziciAdi.Trim();
        string adres = req.YaziciAdresi.Trim();
        // Printers are matched by exact trimmed address within the branch, not by name. Sending
        // the same address again renames and reconfigures the existing row.
        Yazici? mevcut = await context.Yazicilar.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.Adres == adres);
        if (mevcut == null)
        {
            mevcut = new Yazici { SubeId = subeId };
            context.Yazicilar.Add(mevcut);
        }
        mevcut.Ad = yaziciAdi;
        mevcut.Tip = YaziciTip.Tcp;
        mevcut.KullanimYeri = YaziciKullanimYeri.Mutfak;
        mevcut.Adres = adres;
        // A port or character width of zero or less falls back to the defaults in
        // KurulumSabitleri.
        mevcut.Port = req.YaziciPortu > 0 ? req.YaziciPortu : KurulumSabitleri.VarsayilanYaziciPortu;
        mevcut.KarakterGenisligi = req.KarakterGenisligi > 0 ? req.KarakterGenisligi : KurulumSabitleri.VarsayilanKarakterGenisligi;
        mevcut.OtomatikMutfakFisi = true;
        mevcut.RowIsActive = true;
        mevcut.RowIsDeleted = false;
        await context.SaveChangesAsync();
    }

    /// <summary>
    /// Mekan kurulumu: salon + masalar (upsert).
    /// </summary>
    public async Task<KurulumDurumRes> MekanKurAsync(KurulumMekanReq req)
    {
        Guid subeId = await aktifSubeSaglayici.VarsayilanSubeIdGetirAsync();
        string salonAdi = req.SalonAdi.Trim();
        // The hall and its tables are committed together. If an exception occurs before
        // CommitAsync, disposing the transaction without a commit rolls back the hall insert as
        // well.
        await using Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction transaction = await context.Database.BeginTransactionAsync();
        Salon? salon = await context.Salonlar.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.Ad.ToLower() == salonAdi.ToLower());
        if (salon == null)
        {
            // The code is checked for uniqueness across every branch, because
            // BenzersizSalonKoduUretAsync does not filter by SubeId.
            salon = new Salon { SubeId = subeId, Ad = salonAdi, Kod = await BenzersizSalonKoduUretAsync(salonAdi), Sira = 1, RowIsActive = true };
            context.Salonlar.Add(salon);
            // The new hall is saved before the tables are built so that the table rows reference a
            // stored hall inside the same transaction.
            await context.SaveChangesAsync();
        }
        else
        {
            salon.RowIsActive = true;
        }
        // The loop adds only missing numbers from 1 to MasaSayisi. For example, existing tables
        // 1–3 with MasaSayisi 5 add tables 4 and 5. Tables above the count are kept, and existing
        // tables keep their capacity.
        List<short> mevcutNumaralar = await context.Masalar.IgnoreQueryFilters().Where(w => w.SubeId == subeId && w.SalonId == salon.Id && !w.RowIsDeleted).Select(w => w.Numara).ToListAsync();
        for (short numara = 1; numara <= req.MasaSayisi; numara++)
        {
            if (!mevcutNumaralar.Contains(numara))
            {
                context.Masalar.Add(new Masa
                {
                    SubeId = subeId,
                    SalonId = salon.Id,
                    Numara = numara,
                    MasaNo = MasaAdiUretici.Uret(salon.Kod, numara),
                    Kapasite = req.MasaKapasitesi,
                    RowIsActive = true
                });
            }
        }
        await context.SaveChangesAsync();
        await transaction.CommitAsync();
        return await DurumGetirAsync();
    }

    /// <summary>
    /// Katalog kurulumu: bir ana kategori + gönderilen ürünler (upsert).
    /// </summary>
    public async Task<KurulumDurumRes> KatalogKurAsync(KurulumKatalogReq req)
    {
        string kategoriAdi = req.KategoriAdi.Trim();
        await using Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction transaction = await context.Database.BeginTransactionAsync();
        // Categories are matched by case-insensitive name across the whole catalog, with no branch
        // scope.
        UrunKategori? kategori = await context.UrunKategorileri.IgnoreQueryFilters().FirstOrDefaultAsync(w => !w.RowIsDeleted && w.Ad.ToLower() == kategoriAdi.ToLower());
        if (kategori == null)
        {
            kategori = new UrunKategori { Ad = kategoriAdi, RenkKodu = "#1768C5", Sira = 1, RowIsActive = true };
            context.UrunKategorileri.Add(kategori);
        }
        else
        {
            kategori.RowIsActive = true;
        }
        // The code template must exist before the first save and before any product code is
        // generated from it.
        KodSablonunuGarantile(kategori);
        await context.SaveChangesAsync();
        // All product codes are loaded once, and each newly issued code is appended. This stops
        // two new products in the same request from receiving the same code.
        List<string> urunKodlari = await context.Urunler.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).Select(w => w.UrunKodu).ToListAsync();
        // Products created here get the Restoran module when that license module is enabled, and
        // HizliSatis otherwise. Existing products keep their module.
        UrunModulu modul = lisansModulDenetleyici.ModulAcikMi(LisansModulu.Restoran) ? UrunModulu.Restoran : UrunModulu.HizliSatis;
        // Order follows the request list for new and existing products alike; three rows receive
        // 1, 2 and 3.
        short sira = 1;
        foreach (KurulumUrunReq satir in req.Urunler)
        {
            string urunAdi = satir.Ad.Trim();
            Urun? mevcutUrun = await context.Urunler.IgnoreQueryFilters().FirstOrDefaultAsync(w => w.KategoriId == kategori.Id && !w.RowIsDeleted && w.Ad.ToLower() == urunAdi.ToLower());
            if (mevcutUrun == null)
            {
                string urunKodu = SiradakiUrunKodunuUret(kategori, urunKodlari);
                urunKodlari.Add(urunKodu);
                context.Urunler.Add(new Urun
                {
                    KategoriId = kategori.Id,
                    UrunKodu = urunKodu,
                    Ad = urunAdi,
                    Fiyat = satir.Fiyat,
                    KdvOrani = KurulumSabitleri.VarsayilanKdvOrani,
                    Modul = modul,
                    MutfaktaGosterilsin = true,
                    Sira = sira,
                    RowIsActive = true
                });
            }
            else
            {
                // An existing product keeps its code, VAT rate and module; only price, order and
                // active state are overwritten.
                mevcutUrun.Fiyat = satir.Fiyat;
                mevcutUrun.Sira = sira;
                mevcutUrun.RowIsActive = true;
            }
            sira++;
        }
        // This save also persists the category's advanced SonrakiKodDegeri, because the category
        // entity is tracked.
        await context.SaveChangesAsync();
        await transaction.CommitAsync();
        return await DurumGetirAsync();
    }

    /// <summary>
    /// Lisans özetini ve veri durumunu toplar; lisansa göre gerekli adımlar için kararlar
    /// <see cref="Mellanex.Restoran.Application.Kurulum.KurulumBayraklari.Hesapla"/> içinde verilir.
    /// </summary>
    public async Task<KurulumDurumRes> DurumGetirAsync()
    {
        // The license part is built first and does not depend on the database, so it is reported
        // even when data access fails.
        KurulumDurumRes durum = LisansOzetiniKur();
        try
        {
            await VeriDurumunuDoldurAsync(durum);
            durum.VeritabaniHazirMi = true;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            durum.VeritabaniHazirMi = false;
            durum.KurulumModuMu = true;
        }
        // Setup is complete only when the license is valid, the database is reachable, and every
        // step the license requires has data. For example, if the hall step is required and a hall
        // exists but has no tables, the result is false. Kitchen, QR menu and personnel do not
        // affect this result.
        durum.KurulumTamamMi = durum.LisansGecerliMi
                               && durum.VeritabaniHazirMi
                               && (!durum.MekanGerekliMi || (durum.SalonVarMi && durum.MasaVarMi))
                               && (!durum.KatalogGerekliMi || (durum.KategoriVarMi && durum.UrunVarMi))
                               && (!durum.StokGerekliMi || durum.StokKalemiVarMi)
                               && (!durum.MuhasebeGerekliMi || durum.KasaVarMi);
        return durum;
    }

    private Mellanex.Restoran.Application.Dtos.Responses.KurulumDurumRes LisansOzetiniKur()
    {
        Mellanex.Restoran.Application.Dtos.Lisans.IsletmeProfilBilgisi? profil = profilKaynagi.Profil;
        (bool mekan, bool katalog, bool mutfak, bool stok, bool muhasebe) bayraklar = KurulumBayraklari.Hesapla(lisansModulDenetleyici.ModulListesi);
        return new Mellanex.Restoran.Application.Dtos.Responses.KurulumDurumRes
        {
            LisansGecerliMi = lisansModulDenetleyici.GecerliMi,
            LisansNedeni = lisansModulDenetleyici.GecersizlikNedeni,
            LisansBitisTarihi = lisansModulDenetleyici.BitisTarihi,
            Moduller = lisansModulDenetleyici.ModulListesi.Select(m => m.ToString()).ToList(),
            SubeSluglari = lisansModulDenetleyici.SubeSluglari.ToList(),
            IsletmeNo = lisansModulDenetleyici.IsletmeNo ?? profil?.IsletmeNo,
            QrMenuGerekliMi = lisansModulDenetleyici.ModulAcikMi(LisansModulu.QrMenu),
            MekanGerekliMi = bayraklar.mekan,
            KatalogGerekliMi = bayraklar.katalog,
            MutfakGerekliMi = bayraklar.mutfak,
            StokGerekliMi = bayraklar.stok,
            MuhasebeGerekliMi = bayraklar.muhasebe,
            IsletmeAdi = profil?.Unvan
        };
    }

    private async Task VeriDurumunuDoldurAsync(Mellanex.Restoran.Application.Dtos.Responses.KurulumDurumRes durum)
    {
        Guid subeId = await aktifSubeSaglayici.VarsayilanSubeIdGetirAsync();
        var profil = profilKaynagi.Profil;
        // Only the default branch's QR settings are read, projected down to the three fields used
        // below.
        var qr = await context.QrMenuAyarlari.IgnoreQueryFilters().Where(w => w.SubeId == subeId && !w.RowIsDeleted)
            .Select(w => new { w.GizliAnahtar, w.MenuAdresi, w.YayindaMi }).FirstOrDefaultAsync();
        durum.KurulumModuMu = await KurulumModuMuAsync();
        // Unlike KurulumModuMuAsync, this counts only active accounts and ignores the fixed YON01
        // account.
        durum.PersonelVarMi = await context.Personeller.IgnoreQueryFilters().AnyAsync(w => !w.RowIsDeleted && w.RowIsActive && (w.Rol == PersonelRol.Yonetici || w.Rol == PersonelRol.SubeMuduru) && w.PersonelKodu != "YON01");
        durum.SalonVarMi = await context.Salonlar.IgnoreQueryFilters().AnyAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.RowIsActive);
        durum.MasaVarMi = await context.Masalar.IgnoreQueryFilters().AnyAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.RowIsActive);
        // Category and product checks cover the whole catalog, while the hall, table, stock and
        // cash checks are limited to the default branch.
        durum.KategoriVarMi = await context.UrunKategorileri.IgnoreQueryFilters().AnyAsync(w => !w.RowIsDeleted && w.RowIsActive);
        durum.UrunVarMi = await context.Urunler.IgnoreQueryFilters().AnyAsync(w => !w.RowIsDeleted && w.RowIsActive);
        durum.StokKalemiVarMi = await context.StokKalemleri.IgnoreQueryFilters().AnyAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.RowIsActive);
        durum.KasaVarMi = await context.Kasalar.IgnoreQueryFilters().AnyAsync(w => w.SubeId == subeId && !w.RowIsDeleted && w.RowIsActive);
        // The menu counts as registered only when both the secret key and the menu address are
        // non-blank.
        durum.QrMenuKayitliMi = !string.IsNullOrWhiteSpace(qr?.GizliAnahtar) && !string.IsNullOrWhiteSpace(qr?.MenuAdresi);
        durum.QrMenuYayindaMi = qr?.YayindaMi ?? false;
        durum.QrMenuAdresi = qr?.MenuAdresi;
        Sube? merkez = await context.Subeler.IgnoreQueryFilters().Where(w => !w.RowIsDeleted).OrderByDescending(o => o.MerkezMi).FirstOrDefaultAsync();
        durum.BeklenenKurulumTuru = kurulumTuru.BeklenenTur;
        // Precedence runs from expected type, to profile, to the stored branch row. With no branch
        // at all, the last comparison evaluates to false.
        durum.SubeKurulumuMu = kurulumTuru.BeklenenTur.HasValue
            ? kurulumTuru.BeklenenTur == KurulumTuru.Sube
            : profil?.SubeKurulumuMu ?? merkez?.MerkezMi == false;
        durum.KurulumSubeSlug = profil?.BuKurulumSubeSlug;
        durum.KurulumSubeAdi = profil?.Subeler.FirstOrDefault(w => w.Slug == profil.BuKurulumSubeSlug)?.Ad;
        durum.MerkezSubeAdi = merkez?.Ad ?? string.Empty;
        durum.YerelSubeKurulumuMu = merkez?.MerkezMi == false;
        // The type counts as chosen once a license profile exists or a branch has been stored as
        // non-central.
        durum.KurulumTuruSecildiMi = profil != null || merkez?.MerkezMi == false;
    }

    private async Task<string> BenzersizSalonKoduUretAsync(string salonAdi)
    {
        // The base code is tried first, then the base with a counter from 2 upward, each passed
        // through Duzenle. For example, if "BAH" is taken, "BAH2" is passed to Duzenle. A blank
        // result becomes "SLN".
        string taban = SalonKoduUretici.Uret(salonAdi);
        string aday = taban;
        int sayac = 1;
        while (await context.Salonlar.IgnoreQueryFilters().AnyAsync(w => !w.RowIsDeleted && w.Kod == aday))
        {
            sayac++;
            aday = SalonKoduUretici.Duzenle(taban + sayac);
        }
        return string.IsNullOrWhiteSpace(aday) ? "SLN" : aday;
    }

    private static void KodSablonunuGarantile(UrunKategori kategori)
    {
        // A category that already has a valid prefix template keeps it untouched.
        if (KodUretici.SablonTanimliMi(kategori.KodOneki))
        {
            return;
        }
        // Otherwise the prefix is derived from the category name with the hall-code generator,
        // padded to 4 digits, and the counter starts at 1 or higher.
        kategori.KodOneki = SalonKoduUretici.Uret(kategori.Ad);
        kategori.KodBasamak = 4;
        if (kategori.SonrakiKodDegeri < 1)
        {
            kategori.SonrakiKodDegeri = 1;
        }
    }

    private static string SiradakiUrunKodunuUret(UrunKategori kategori, IReadOnlyCollection<string> kullanilanKodlar)
    {
        // Tries at most EnCokUrunKodu candidates. The category counter advances on every attempt,
        // including the one that is returned, so the next call continues past it. Codes are
        // compared case-insensitively.
        for (int deneme = 0; deneme < KurulumSabitleri.EnCokUrunKodu; deneme++)
        {
            string aday = KodUretici.Uret(kategori.KodOneki, kategori.KodAyraci, kategori.KodBasamak, kategori.SonrakiKodDegeri);
            kategori.SonrakiKodDegeri++;
            if (!kullanilanKodlar.Contains(aday, StringComparer.OrdinalIgnoreCase))
            {
                return aday;
            }
        }
        // Thrown inside KatalogKurAsync before the commit, so the category and product changes of
        // that call are rolled back.
        throw new InvalidOperationException("Yeni ürün kodu üretilemedi.");
    }
}
