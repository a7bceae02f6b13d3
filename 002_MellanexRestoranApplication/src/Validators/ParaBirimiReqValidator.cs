/*
 * Validates a ParaBirimiReq whose two string fields, Kod and Ad, are both required and each has
 * its own length limit.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class ParaBirimiReqValidator : AbstractValidator<ParaBirimiReq>
{
    public ParaBirimiReqValidator()
    {
        // MaximumLength(3) sets only an upper bound, so one- or two-character codes also pass.
        RuleFor(r => r.Kod).NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(3).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(50).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
