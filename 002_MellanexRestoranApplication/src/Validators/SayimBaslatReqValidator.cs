/*
 * Validates a count start request by requiring a name of at most 100 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    public class SayimBaslatReqValidator : AbstractValidator<SayimBaslatReq>
    {
        public SayimBaslatReqValidator()
        {
            RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(100);
        }
    }
}
