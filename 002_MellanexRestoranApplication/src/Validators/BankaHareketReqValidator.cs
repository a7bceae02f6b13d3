/*
 * Validates a bank transaction request: the bank id is required, the amount must be strictly
 * positive, and the receipt number and description have length limits.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// <see cref="BankaHareketReq"/> için Controller/UygulamaServisi seviyesinde doğrulamalar.
/// Tutar pozitif olmalı.
/// </summary>
public class BankaHareketReqValidator : AbstractValidator<BankaHareketReq>
{
    public BankaHareketReqValidator()
    {
        RuleFor(r => r.BankaId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        // Zero fails as well as negative values.
        RuleFor(r => r.Tutar)
            .GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        // MaximumLength only checks length, so a null receipt number or description still passes.
        RuleFor(r => r.DekontNo).MaximumLength(40).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
