/*
 * Accepts any IndirimTutari of zero or more and rejects only negative values.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class IndirimUygulaReqValidator : AbstractValidator<IndirimUygulaReq>
{
    public IndirimUygulaReqValidator()
    {
        RuleFor(r => r.IndirimTutari).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
