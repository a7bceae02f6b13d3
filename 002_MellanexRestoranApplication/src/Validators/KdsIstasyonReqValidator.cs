/*
 * Validates a KdsIstasyonReq: Ad is required and capped at 75 characters, and Sira must be zero or
 * greater.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KdsIstasyonReqValidator : AbstractValidator<KdsIstasyonReq>
{
    public KdsIstasyonReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(75).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // The zero is cast to short so that the comparison value has that type.
        RuleFor(r => r.Sira).GreaterThanOrEqualTo((short)0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
