/*
 * Validates one IadeSatirReq, which IadeReqValidator applies to each line: AdisyonKalemId must be
 * set and Miktar must be strictly positive.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class IadeSatirReqValidator : AbstractValidator<IadeSatirReq>
{
    public IadeSatirReqValidator()
    {
        RuleFor(r => r.AdisyonKalemId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        // A Miktar of 0 fails here, unlike the rules elsewhere that accept zero.
        RuleFor(r => r.Miktar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
    }
}
