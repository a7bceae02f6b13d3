/*
 * Validates a table request: SalonId must be set, and both Numara and Kapasite must be positive.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class MasaReqValidator : AbstractValidator<MasaReq>
{
    public MasaReqValidator()
    {
        // NotEmpty rejects the type's default value, so an unset SalonId fails.
        RuleFor(r => r.SalonId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        RuleFor(r => r.Numara)
            .GreaterThan((short)0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        RuleFor(r => r.Kapasite)
            .GreaterThan((short)0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
    }
}
