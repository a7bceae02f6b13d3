/*
 * Validates a TedarikciOdemeReq on only two properties: Tutar must be positive, and Aciklama is
 * capped at 1000 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class TedarikciOdemeReqValidator : AbstractValidator<TedarikciOdemeReq>
{
    public TedarikciOdemeReqValidator()
    {
        // A Tutar of 0 or any negative value fails this rule.
        RuleFor(r => r.Tutar)
            .GreaterThan(0)
            .WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        RuleFor(r => r.Aciklama)
            .MaximumLength(1000)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
