/*
 * Validates an IadeReq and passes each Satirlar entry to IadeSatirReqValidator, so line errors are
 * reported alongside the request's own errors.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class IadeReqValidator : AbstractValidator<IadeReq>
{
    public IadeReqValidator()
    {
        RuleFor(r => r.KaynakAdisyonId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.OdemeTipiId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.Neden).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(255).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // RuleForEach accepts an empty list, so this rule is what rejects a request with no lines.
        RuleFor(r => r.Satirlar).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleForEach(r => r.Satirlar).SetValidator(new IadeSatirReqValidator());
    }
}
