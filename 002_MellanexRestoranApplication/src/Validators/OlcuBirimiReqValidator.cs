/*
 * Validates an OlcuBirimiReq: Ad is required and limited to 60 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class OlcuBirimiReqValidator : AbstractValidator<OlcuBirimiReq>
{
    public OlcuBirimiReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(60).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // Kisaltma has no NotEmpty rule, so it may be left out, because FluentValidation's length
        // check lets a null value pass.
        RuleFor(r => r.Kisaltma)
            .MaximumLength(10).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
