/*
 * Validates a single count entry. A stock item id is required, the counted quantity may be zero
 * but not negative, and the mode must be a defined enum value.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    public class SayimGirisReqValidator : AbstractValidator<SayimGirisReq>
    {
        public SayimGirisReqValidator()
        {
            RuleFor(r => r.StokKalemId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.Miktar).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
            RuleFor(r => r.Kip).IsInEnum().WithMessage("{PropertyName} zorunludur.");
        }
    }
}
