/*
 * Checks a recipe line request: the product and stock item references must both be set, and the
 * quantity must be positive.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// UrunRecete kaydini olusturma ve guncelleme icin ayni kurallara tabi tutar.
/// </summary>
public class UrunReceteReqValidator : AbstractValidator<UrunReceteReq>
{
    public UrunReceteReqValidator()
    {
        // NotEmpty rejects null and the property type's default value, so an unset id fails here.
        RuleFor(r => r.UrunId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        RuleFor(r => r.StokKalemId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        RuleFor(r => r.Miktar)
            .GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
    }
}
