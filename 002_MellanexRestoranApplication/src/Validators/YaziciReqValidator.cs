using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// Yazıcı oluşturma ve güncelleme isteklerinin doğrulama kuralları.
/// Port ve adres, bağlantı tipine göre anlamlı bir biçimde olmalıdır.
/// </summary>
public class YaziciReqValidator : AbstractValidator<YaziciReq>
{
    public YaziciReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(YaziciSabitleri.AdUzunluk).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.Tip)
            .IsInEnum().WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        RuleFor(r => r.KullanimYeri)
            .IsInEnum().WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        RuleFor(r => r.Adres)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(YaziciSabitleri.AdresUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // Port is checked against Tip, so a value valid for one type can fail for another; 9100
        // passes for a network printer but fails for COM unless it is one of the listed baud
        // rates.
        RuleFor(r => r.Port)
            .Must((req, deger) => BaglantiDegeriGecerliMi(req.Tip, deger))
            .WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        // An empty address passes this rule, so only the required rule above reports it and the
        // message is not given twice.
        RuleFor(r => r.Adres)
            .Must((req, deger) => AdresTipeUygunMu(req.Tip, deger))
            .WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        // Only 32 or 48 columns are accepted; any other width, zero included, fails.
        RuleFor(r => r.KarakterGenisligi)
            .Must(g => g == FisSabitleri.DarKagitGenisligi || g == FisSabitleri.GenisKagitGenisligi)
            .WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        RuleFor(r => r.UstBilgi)
            .MaximumLength(YaziciSabitleri.AltSatirUzunluk).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.AltBilgi)
            .MaximumLength(YaziciSabitleri.AltSatirUzunluk).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }

    /// <summary>
    /// Port/baud alanı bağlantı tipine göre anlam taşır.
    /// - Windows ve LPT: alan kullanılmadığı için değer gözetilmez.
    /// - COM: tanımlı baud hızlarından biri olmalı.
    /// - Diğer tipler: 1 ile 65535 arasında bir TCP portu.
    /// </summary>
    private static bool BaglantiDegeriGecerliMi(YaziciTip tip, int deger)
    {
        // Windows and LPT printers do not use Port, so any value, even zero or negative, is
        // accepted.
        if (tip == YaziciTip.Windows || tip == YaziciTip.Lpt)
        {
            return true;
        }

        if (tip == YaziciTip.Com)
        {
            return YaziciSabitleri.ComBaudHizlari.Contains(deger);
        }

        // Network and any other types need a TCP port: 1 and 65535 pass, 0 and 65536 fail.
        return deger >= YaziciSabitleri.EnKucukTcpPortu && deger <= YaziciSabitleri.EnBuyukTcpPortu;
    }

    /// <summary>
    /// Adres alanı bağlantı tipine göre incelenir: COM tipinde COM&lt;sayı&gt;, LPT tipinde LPT1–LPT9
    /// olmalıdır; ağ yazıcısının adresi bir COM veya LPT portu olamaz. Diğer tiplerde adres serbesttir.
    /// Boş adres burada değil, zorunluluk kuralında yakalanır.
    /// </summary>
    private static bool AdresTipeUygunMu(YaziciTip tip, string adres)
    {
        if (string.IsNullOrWhiteSpace(adres))
        {
            return true;
        }

        if (tip == YaziciTip.Com) return ComPortuGecerliMi(adres);

        if (tip == YaziciTip.Lpt)
        {
            return LptPortuGecerliMi(adres);
        }

        // Only the network type forbids port-like addresses; other types accept any non-empty text
        // here.
        if (tip != YaziciTip.Ag)
        {
            return true;
        }

        // "COM3" or " lpt1 " is rejected for a network printer, but "COMPUTER1" passes because no
        // number follows the prefix.
        return !ComOnekiTasiyorMu(adres) && !LptOnekiTasiyorMu(adres);
    }

    /// <summary>
    /// Adresin LPT1–LPT9 biçiminde geçerli bir LPT portu olup olmadığını denetler
    /// (büyük-küçük harf duyarsız, baş ve sondaki boşluklar yok sayılır).
    /// </summary>
    private static bool LptPortuGecerliMi(string adres)
    {
        string temiz = adres.Trim();
        if (!temiz.StartsWith("LPT", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // The rest after "LPT" must parse as a number from 1 to 9, so "LPT0", "LPT10" and a bare
        // "LPT" fail.
        return int.TryParse(temiz[3..], out int numara) && numara >= YaziciSabitleri.EnKucukLptSirasi && numara <= YaziciSabitleri.EnBuyukLptSirasi;
    }

    /// <summary>
    /// Adresin "LPT" ile başlayıp ardından bir sayı taşıyıp taşımadığını anlar (büyük-küçük harf duyarsız;
    /// "LPT1", "lpt1", "Lpt1" hepsi sayılır).
    /// </summary>
    private static bool LptOnekiTasiyorMu(string adres)
    {
        string temiz = adres.Trim();
        return temiz.StartsWith("LPT", StringComparison.OrdinalIgnoreCase) && int.TryParse(temiz[3..], out _);
    }

    /// <summary>Adres "COM" ile başlıyor mu ve sonrasında bir port numarası var mı?</summary>
    private static bool ComOnekiTasiyorMu(string adres)
    {
        string temiz = adres.Trim();
        return temiz.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && int.TryParse(temiz[3..], out _);
    }

    /// <summary>
    /// Adresin COM&lt;sayı&gt; biçiminde, sıfırdan büyük bir port numarası taşıyıp taşımadığını denetler.
    /// </summary>
    private static bool ComPortuGecerliMi(string adres)
    {
        if (!adres.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        // Unlike the LPT checks, the address is not trimmed here; "COM0" and a bare "COM" fail,
        // "COM12" passes.
        return int.TryParse(adres[3..], out int numara) && numara > 0;
    }
}
