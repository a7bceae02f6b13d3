/*
 * Validates a CekSenetReq: CariId and VadeTarihi must not be their default values, and Tutar must
 * be strictly positive, so an amount of zero fails.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class CekSenetReqValidator : AbstractValidator<CekSenetReq>
{
    public CekSenetReqValidator()
    {
        RuleFor(r => r.CariId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.Tutar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
        RuleFor(r => r.VadeTarihi).NotEmpty().WithMessage("{PropertyName} zorunludur.");
    }
}
