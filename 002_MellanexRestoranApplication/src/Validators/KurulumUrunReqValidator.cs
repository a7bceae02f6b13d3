/*
 * Validates one product in a catalog setup request; KurulumKatalogReqValidator applies it to each
 * Urunler entry, and a Fiyat of zero passes.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KurulumUrunReqValidator : AbstractValidator<KurulumUrunReq>
{
    public KurulumUrunReqValidator()
    {
        RuleFor(x => x.Ad).NotEmpty().MaximumLength(150);
        RuleFor(x => x.Fiyat).GreaterThanOrEqualTo(0m);
    }
}
