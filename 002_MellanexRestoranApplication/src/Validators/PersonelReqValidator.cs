/*
 * Validates a staff registration request. Name and surname are required and have length limits.
 * User name, PIN and password are optional and are checked only when they hold non-whitespace
 * text. The two regex constants feed the conditional Matches rules below.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Validators
{
    /// <summary>Personel kayıt isteği doğrulaması.</summary>
    public class PersonelReqValidator : AbstractValidator<PersonelReq>
    {
        // Sayısal PIN: 4 ile 8 arası rakam.
        private const string PinDeseni = @"^\d{4,8}$";

        // Harf + rakam + . _ - ; \p{L} ile Türkçe harfler de kabul edilir.
        private const string KullaniciAdiDeseni = @"^[\p{L}0-9][\p{L}0-9._-]{2,}$";

        public PersonelReqValidator()
        {
            // This cap runs separately from the pattern rule on KullaniciAdi further down, so an
            // over-long invalid name can report both messages.
            RuleFor(r => r.KullaniciAdi).MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.PersonelKodu).MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

            RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(75).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.Soyad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(75).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

            // Rol tanımı verilmemişse Rol geçerli bir değer olmalıdır.
            RuleFor(r => r.Rol).IsInEnum().WithMessage("{PropertyName} geçerli bir değer olmalıdır.")
                .When(w => !w.RolTanimiId.HasValue);

            // A blank PIN skips the rule, which makes PIN optional. "1234" passes, while "123" and
            // "12a4" fail.
            RuleFor(r => r.Pin).Matches(PinDeseni).WithMessage("PIN 4 ile 8 arası rakamdan oluşmalıdır.")
                .When(w => !string.IsNullOrWhiteSpace(w.Pin));
            // The first character must be a letter or digit, followed by at least two more
            // characters. So "a.b" passes, "ab" is too short, and "_ab" fails on its first
            // character.
            RuleFor(r => r.KullaniciAdi).Matches(KullaniciAdiDeseni)
                .WithMessage("Kullanıcı adı en az 3 karakter olmalı; harf, rakam, nokta, tire ve alt çizgi içerebilir. Türkçe harfler kaydedilirken ASCII karşılığına çevrilir (ş harfi s olur).")
                .When(w => !string.IsNullOrWhiteSpace(w.KullaniciAdi));
            RuleFor(r => r.Sifre).MaximumLength(64).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.")
                .When(w => !string.IsNullOrWhiteSpace(w.Sifre));

        }
    }
}
