/*
 * Validates a DemirbasReq. Ad is required and capped at 150 characters, while Kod and Kategori may
 * be null but are capped, and the cost and rate fields are range-checked.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class DemirbasReqValidator : AbstractValidator<DemirbasReq>
{
    public DemirbasReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(150).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Kod).MaximumLength(40).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Kategori).MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // Zero is allowed, so an item can be recorded with no purchase cost, while any negative
        // value fails.
        RuleFor(r => r.AlisBedeli).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
        // Both ends are inclusive: 0 and 100 pass, while 100.5 or -1 fail.
        RuleFor(r => r.AmortismanOrani).InclusiveBetween(0, 100).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
    }
}
