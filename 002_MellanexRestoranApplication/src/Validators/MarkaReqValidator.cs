/*
 * Validates a brand request's Ad; FluentValidation fills {PropertyName} and {MaxLength} into the
 * messages, giving e.g. 'Ad en fazla 100 karakter olabilir.'
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class MarkaReqValidator : AbstractValidator<MarkaReq>
{
    public MarkaReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
