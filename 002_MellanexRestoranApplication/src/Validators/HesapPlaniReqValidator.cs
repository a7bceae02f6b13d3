/*
 * Requires both Kod and Ad in a HesapPlaniReq and caps their lengths at 30 and 150 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class HesapPlaniReqValidator : AbstractValidator<HesapPlaniReq>
{
    public HesapPlaniReqValidator()
    {
        // NotEmpty also rejects whitespace-only strings, so a Kod made only of spaces fails.
        RuleFor(r => r.Kod).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(30).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(150).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
