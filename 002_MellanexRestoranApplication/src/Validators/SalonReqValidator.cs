/*
 * Validates a hall request. The name is required and has at most 75 characters, the code has at
 * most 6 characters, and the order value may be zero but not negative.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    /// <summary>Salon kayıt isteği doğrulaması.</summary>
    public class SalonReqValidator : AbstractValidator<SalonReq>
    {
        public SalonReqValidator()
        {
            RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(75).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.Kod).MaximumLength(6).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.Sira).GreaterThanOrEqualTo((short)0).WithMessage("{PropertyName} negatif olamaz.");
        }
    }
}
