/*
 * Accepts any Oncelik of zero or above and rejects negatives, comparing against a short zero.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KdsOncelikReqValidator : AbstractValidator<KdsOncelikReq>
{
    public KdsOncelikReqValidator()
    {
        RuleFor(r => r.Oncelik).GreaterThanOrEqualTo((short)0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
