/*
 * Validates a DepoReq: Ad must be non-blank and at most 100 characters, and Kod may be omitted but
 * cannot exceed 20 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class DepoReqValidator : AbstractValidator<DepoReq>
{
    public DepoReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Kod).MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
