/*
 * Validates a TartiAyariReq: Ad and both prefixes are required and bounded, the two digit counts
 * and the two Boleni values must be above zero, and Port must not be negative.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class TartiAyariReqValidator : AbstractValidator<TartiAyariReq>
{
    public TartiAyariReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(75)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // AgirlikOneki and FiyatOneki must each be 1 to 3 characters long. A whitespace-only value
        // fails NotEmpty, and "1234" fails the length check.
        RuleFor(r => r.AgirlikOneki)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(3)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.FiyatOneki)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(3)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // The comparison value is written as a short. A PluHaneSayisi of 0 fails and 1 passes, and
        // VeriHaneSayisi below follows the same rule.
        RuleFor(r => r.PluHaneSayisi)
            .GreaterThan((short)0)
            .WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        RuleFor(r => r.VeriHaneSayisi)
            .GreaterThan((short)0)
            .WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        // AgirlikBoleni and FiyatBoleni must be strictly positive, so 0 fails.
        RuleFor(r => r.AgirlikBoleni)
            .GreaterThan(0)
            .WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        RuleFor(r => r.FiyatBoleni)
            .GreaterThan(0)
            .WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        // A Port of 0 passes and -1 fails.
        RuleFor(r => r.Port)
            .GreaterThanOrEqualTo(0)
            .WithMessage("{PropertyName} negatif olamaz.");
    }
}
