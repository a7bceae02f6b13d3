/*
 * Validates a purchase close request by requiring a reason of at most 500 characters. A
 * whitespace-only reason fails NotEmpty.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    public class SatinAlmaKapatReqValidator : AbstractValidator<SatinAlmaKapatReq>
    {
        public SatinAlmaKapatReqValidator()
        {
            RuleFor(r => r.Neden).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        }
    }
}
