/*
 * Checks a GiderTuruReq: Ad is required and capped at 100 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class GiderTuruReqValidator : AbstractValidator<GiderTuruReq>
{
    public GiderTuruReqValidator()
    {
        RuleFor(r => r.Ad).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // Kod has no NotEmpty rule, so a null or empty Kod passes and only its length is limited.
        RuleFor(r => r.Kod).MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
