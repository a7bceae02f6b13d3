/*
 * Validates a bank definition request. The name and currency code are required and length-capped,
 * the IBAN is only length-capped, and the opening balance may not be negative.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// <see cref="BankaReq"/> için Controller/UygulamaServisi seviyesinde doğrulamalar.
/// </summary>
public class BankaReqValidator : AbstractValidator<BankaReq>
{
    public BankaReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // There is no NotEmpty rule here, so an empty or null IBAN passes; 34 is the longest
        // length an IBAN can have.
        RuleFor(r => r.Iban)
            .MaximumLength(34).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.DovizKodu)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(3).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // Zero is allowed here, unlike the strictly positive amounts checked elsewhere.
        RuleFor(r => r.AcilisBakiyesi)
            .GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
