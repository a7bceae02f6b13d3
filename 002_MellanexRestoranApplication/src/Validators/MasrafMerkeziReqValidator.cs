/*
 * Validates a cost center request: Ad is required and capped at 100 characters, while Kod is
 * capped at 20.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class MasrafMerkeziReqValidator : AbstractValidator<MasrafMerkeziReq>
{
    public MasrafMerkeziReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // With no NotEmpty rule here, a null or empty Kod passes.
        RuleFor(r => r.Kod)
            .MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
