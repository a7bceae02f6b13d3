/*
 * Validates a stock setup request, where DepoAdi may be empty and each item goes through
 * KurulumStokKalemReqValidator.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KurulumStokReqValidator : AbstractValidator<KurulumStokReq>
{
    public KurulumStokReqValidator()
    {
        RuleFor(x => x.DepoAdi).MaximumLength(100);
        // The custom message applies only to a null or empty list, so 101 items fail Must with the
        // default message instead.
        RuleFor(x => x.Kalemler)
            .NotEmpty()
            .WithMessage("En az bir stok kalemi girilmelidir.")
            .Must(x => x != null && x.Count <= 100);
        RuleForEach(x => x.Kalemler).SetValidator(new KurulumStokKalemReqValidator());
    }
}
