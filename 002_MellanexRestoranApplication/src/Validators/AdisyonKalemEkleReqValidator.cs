/*
 * Checks a request to add a bill line: a product id is required, the quantity must be above zero,
 * and the kitchen note is capped at 255 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// <see cref="AdisyonKalemEkleReq"/> için temel istemci doğrulamaları.
/// </summary>
public class AdisyonKalemEkleReqValidator : AbstractValidator<AdisyonKalemEkleReq>
{
    public AdisyonKalemEkleReqValidator()
    {
        RuleFor(r => r.UrunId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        // A quantity of 0 fails, as does any negative value.
        RuleFor(r => r.Miktar)
            .GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        RuleFor(r => r.MutfakNotu).MaximumLength(255).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
