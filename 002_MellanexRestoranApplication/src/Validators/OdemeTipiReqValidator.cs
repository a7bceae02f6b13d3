/*
 * Validates an OdemeTipiReq by requiring Ad to be non-empty and at most 50 characters, with
 * FluentValidation filling the {MaxLength} placeholder.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class OdemeTipiReqValidator : AbstractValidator<OdemeTipiReq>
{
    public OdemeTipiReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(50).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
