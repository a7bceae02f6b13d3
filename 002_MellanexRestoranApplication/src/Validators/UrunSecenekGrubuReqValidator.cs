/*
 * Checks an option group request: a product reference and a name of at most 75 characters are
 * required. The minimum and maximum selection counts must be non-negative, and the maximum must
 * not be below the minimum when it is above zero.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// UrunSecenekGrubu kaydini olusturma ve guncelleme icin ayni kurallara tabi tutar.
/// </summary>
public class UrunSecenekGrubuReqValidator : AbstractValidator<UrunSecenekGrubuReq>
{
    public UrunSecenekGrubuReqValidator()
    {
        RuleFor(r => r.UrunId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(75).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.EnAzSecim)
            .GreaterThanOrEqualTo((short)0).WithMessage("{PropertyName} negatif olamaz.");

        RuleFor(r => r.EnCokSecim)
            .GreaterThanOrEqualTo((short)0).WithMessage("{PropertyName} negatif olamaz.");

        // A maximum of 0 skips this comparison. EnAzSecim 3 with EnCokSecim 2 fails, but EnAzSecim
        // 3 with EnCokSecim 0 passes; a negative maximum is caught by the rule above instead.
        RuleFor(r => r.EnCokSecim)
            .GreaterThanOrEqualTo(r => r.EnAzSecim)
            .When(r => r.EnCokSecim > 0)
            .WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
    }
}
