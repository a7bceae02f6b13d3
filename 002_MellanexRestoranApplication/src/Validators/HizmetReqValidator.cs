/*
 * Validates a HizmetReq: Ad is required and limited to 150 characters, and Fiyat and KdvOrani may
 * be zero but not negative.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class HizmetReqValidator : AbstractValidator<HizmetReq>
{
    public HizmetReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(150).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // Zero passes GreaterThanOrEqualTo, so a Fiyat of 0 is valid.
        RuleFor(r => r.Fiyat).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
        RuleFor(r => r.KdvOrani).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
