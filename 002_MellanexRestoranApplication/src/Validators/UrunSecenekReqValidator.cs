using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// UrunSecenek kaydini olusturma ve guncelleme icin ayni kurallara tabi tutar.
/// </summary>
public class UrunSecenekReqValidator : AbstractValidator<UrunSecenekReq>
{
    public UrunSecenekReqValidator()
    {
        // Without a group id an option cannot be attached anywhere, so empty ids are rejected.
        RuleFor(r => r.GrupId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        // Same 75 character limit as category and option group names.
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(75).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
