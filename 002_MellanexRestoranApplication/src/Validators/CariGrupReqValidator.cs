/*
 * Validates a current-account group request: the name is required and at most 100 characters,
 * while the code is optional and at most 20 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// <see cref="CariGrupReq"/> için Controller/UygulamaServisi seviyesinde doğrulamalar.
/// </summary>
public class CariGrupReqValidator : AbstractValidator<CariGrupReq>
{
    public CariGrupReqValidator()
    {
        // NotEmpty rejects a null, empty or whitespace-only name.
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.Kod)
            .MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
