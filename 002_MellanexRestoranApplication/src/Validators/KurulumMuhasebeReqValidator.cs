/*
 * Validates an accounting setup request, requiring a KasaAdi of at most 100 characters and a
 * HesapKodu of at most 30.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KurulumMuhasebeReqValidator : AbstractValidator<KurulumMuhasebeReq>
{
    public KurulumMuhasebeReqValidator()
    {
        RuleFor(x => x.KasaAdi).NotEmpty().MaximumLength(100);
        RuleFor(x => x.HesapKodu).NotEmpty().MaximumLength(30);
    }
}
