/*
 * Validates a catalog setup request: a named category plus a product list, with each product
 * checked by KurulumUrunReqValidator.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KurulumKatalogReqValidator : AbstractValidator<KurulumKatalogReq>
{
    public KurulumKatalogReqValidator()
    {
        RuleFor(x => x.KategoriAdi).NotEmpty().MaximumLength(100);
        // A null or empty list fails, and 50 products pass while 51 fail the Must check.
        RuleFor(x => x.Urunler)
            .NotEmpty()
            .Must(x => x != null && x.Count <= 50);
        RuleForEach(x => x.Urunler).SetValidator(new KurulumUrunReqValidator());
    }
}
