/*
 * Declares the FluentValidation rules for a CariReq: Ad and Telefon must be non-blank and
 * length-capped, Tur must be a defined enum value, and Adres is optional but capped.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class CariReqValidator : AbstractValidator<CariReq>
{
    public CariReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(150).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // IsInEnum rejects any numeric value that the enum does not define, such as an arbitrary
        // integer cast to it.
        RuleFor(r => r.Tur).IsInEnum().WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
        RuleFor(r => r.Telefon).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Adres).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
