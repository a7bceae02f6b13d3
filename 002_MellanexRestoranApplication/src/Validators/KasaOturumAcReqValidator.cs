/*
 * Lets a KasaOturumAcReq open with an AcilisTutari of zero or more; only a negative amount is
 * rejected.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KasaOturumAcReqValidator : AbstractValidator<KasaOturumAcReq>
{
    public KasaOturumAcReqValidator()
    {
        RuleFor(r => r.AcilisTutari).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
