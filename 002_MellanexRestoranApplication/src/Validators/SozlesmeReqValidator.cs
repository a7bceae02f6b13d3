/*
 * Validates a SozlesmeReq: CariId and Baslik are required, Baslik and Aciklama have length caps,
 * and Tutar must not be negative.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class SozlesmeReqValidator : AbstractValidator<SozlesmeReq>
{
    public SozlesmeReqValidator()
    {
        RuleFor(r => r.CariId)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.");

        RuleFor(r => r.Baslik)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(200)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // A Tutar of 0 passes and -1 fails with the negative-value message.
        RuleFor(r => r.Tutar)
            .GreaterThanOrEqualTo(0)
            .WithMessage("{PropertyName} negatif olamaz.");

        // A null Aciklama passes, because MaximumLength only checks a value that is present.
        RuleFor(r => r.Aciklama)
            .MaximumLength(500)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
