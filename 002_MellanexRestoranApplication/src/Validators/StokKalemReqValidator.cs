/*
 * Validates a StokKalemReq: Ad is required and capped at 150 characters, Birim must be a defined
 * enum member, and KritikSeviye must not be negative.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class StokKalemReqValidator : AbstractValidator<StokKalemReq>
{
    public StokKalemReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(150)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // Any integer that maps to no declared Birim member fails here.
        RuleFor(r => r.Birim)
            .IsInEnum()
            .WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        // A KritikSeviye of 0 is accepted, and any negative value fails.
        RuleFor(r => r.KritikSeviye)
            .GreaterThanOrEqualTo(0)
            .WithMessage("{PropertyName} negatif olamaz.");
    }
}
