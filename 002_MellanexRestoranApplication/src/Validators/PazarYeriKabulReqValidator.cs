/*
 * Validates a PazarYeriKabulReq: HazirlikSuresiDk must be above zero, so both zero and negative
 * values fail.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class PazarYeriKabulReqValidator : AbstractValidator<PazarYeriKabulReq>
{
    public PazarYeriKabulReqValidator()
    {
        RuleFor(r => r.HazirlikSuresiDk).GreaterThan((short)0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
    }
}
