/*
 * Validates one stock setup line; KurulumStokReqValidator uses it for every Kalemler entry.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KurulumStokKalemReqValidator : AbstractValidator<KurulumStokKalemReq>
{
    public KurulumStokKalemReqValidator()
    {
        RuleFor(x => x.Ad).NotEmpty().MaximumLength(150);
        RuleFor(x => x.Birim).IsInEnum();
        // Zero is allowed as KritikSeviye, and only negative values fail.
        RuleFor(x => x.KritikSeviye).GreaterThanOrEqualTo(0m);
    }
}
