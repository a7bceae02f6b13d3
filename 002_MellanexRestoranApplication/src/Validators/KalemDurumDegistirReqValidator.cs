/*
 * Requires a Neden on a KalemDurumDegistirReq and limits it to 255 characters; text made only of
 * whitespace counts as empty and fails.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KalemDurumDegistirReqValidator : AbstractValidator<KalemDurumDegistirReq>
{
    public KalemDurumDegistirReqValidator()
    {
        RuleFor(r => r.Neden).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(255).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
