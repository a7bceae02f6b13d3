/*
 * Validates a production component request: the order and stock item ids must be non-empty, and
 * the quantity must be greater than zero.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    public class UretimBilesenReqValidator : AbstractValidator<UretimBilesenReq>
    {
        public UretimBilesenReqValidator()
        {
            RuleFor(r => r.UretimEmriId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.StokKalemId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.Miktar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");      
        }
    }
}
