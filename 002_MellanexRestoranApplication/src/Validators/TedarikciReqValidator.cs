/*
 * Validates a supplier request with FluentValidation: the name is required, text fields have
 * length caps, the payment term and opening balance must fall in fixed ranges, and the free-text
 * supply list must have a fixed line format. The list rule uses the two private helpers below. The
 * outer helper splits the text into lines. The inner helper checks one line: it must have three
 * pipe-separated, non-blank parts, and the middle part must parse as a positive price.
 */
using System;
using System.Globalization;
using System.Linq;
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Constants;

namespace Mellanex.Restoran.Application.Validators
{
    public class TedarikciReqValidator : AbstractValidator<TedarikciReq>
    {
        public TedarikciReqValidator()
        {
            RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(TedarikSabitleri.KisaMetinAzamiUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.Telefon).MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.VergiNo).MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.VergiDairesi).MaximumLength(TedarikSabitleri.KisaMetinAzamiUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.YetkiliKisi).MaximumLength(TedarikSabitleri.KisaMetinAzamiUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            // The email format check is skipped when the value is null or blank, so an empty
            // address passes.
            RuleFor(r => r.Eposta).EmailAddress().When(r => !string.IsNullOrWhiteSpace(r.Eposta)).WithMessage("{PropertyName} geçerli bir değer olmalıdır.").MaximumLength(TedarikSabitleri.KisaMetinAzamiUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.Adres).MaximumLength(TedarikSabitleri.AdresAzamiUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.Iban).MaximumLength(34).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            // The payment term in days is accepted from 0 through 3650, both ends included.
            RuleFor(r => r.VadeGunu).InclusiveBetween(0, 3650).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
            RuleFor(r => r.AcilisBakiyesi).GreaterThanOrEqualTo(0m).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
            RuleFor(r => r.Notlar).MaximumLength(TedarikSabitleri.NotAzamiUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.TedarikListesi).MaximumLength(TedarikSabitleri.ListeAzamiUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.")
                .Must(TedarikListesiGecerliMi).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
        }

        /// <summary>
        /// A null or whitespace-only list counts as valid. Other text is split on CR and LF with
        /// empty entries dropped, so CRLF endings and blank lines add no lines, and every remaining
        /// line must pass.
        /// </summary>
        private static bool TedarikListesiGecerliMi(string? liste)
        {
            if (string.IsNullOrWhiteSpace(liste)) return true;
            var satirlar = liste.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return satirlar.All(TedarikSatiriGecerliMi);
        }

        private static bool TedarikSatiriGecerliMi(string satir)
        {
            // For example, "Domates | 12,50 | kg" gives three trimmed parts, and "12,50" becomes
            // "12.50", which parses as 12.50, so the line is valid. Two parts, four parts or a
            // price of 0 fail.
            var parcalar = satir.Split('|', StringSplitOptions.TrimEntries);
            if (parcalar.Length != 3 || parcalar.Any(string.IsNullOrWhiteSpace)) return false;
            return decimal.TryParse(parcalar[1].Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var fiyat)
                && fiyat > 0m;
        }
    }
}
