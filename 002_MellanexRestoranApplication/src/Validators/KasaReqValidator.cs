/*
 * Validates a KasaReq: Ad and DovizKodu are required, AcilisBakiyesi may not be negative, and
 * Sorumlu is optional with a 100-character cap.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KasaReqValidator : AbstractValidator<KasaReq>
{
    public KasaReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // MaximumLength(3) sets only an upper bound, so a one- or two-character DovizKodu also
        // passes.
        RuleFor(r => r.DovizKodu).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(3).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.AcilisBakiyesi).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
        RuleFor(r => r.Sorumlu).MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
