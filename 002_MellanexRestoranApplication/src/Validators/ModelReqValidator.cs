/*
 * Validates a model request, requiring an Ad of at most 100 characters and a MarkaId that is not
 * its type's default value.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class ModelReqValidator : AbstractValidator<ModelReq>
{
    public ModelReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.MarkaId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");
    }
}
