/*
 * Validates a production order request: the product stock item id is required, the quantity must
 * be positive, and the description can be at most 500 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    public class UretimEmriReqValidator : AbstractValidator<UretimEmriReq>
    {
        public UretimEmriReqValidator()
        {
            RuleFor(r => r.MamulStokKalemId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.Miktar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
            RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        }
    }
}
