/*
 * Accepts any SayilanKapanisTutari of zero or more on a KasaOturumKapatReq and rejects negative
 * values.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KasaOturumKapatReqValidator : AbstractValidator<KasaOturumKapatReq>
{
    public KasaOturumKapatReqValidator()
    {
        RuleFor(r => r.SayilanKapanisTutari).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
