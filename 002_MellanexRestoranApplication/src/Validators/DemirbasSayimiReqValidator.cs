/*
 * Validates a DemirbasSayimiReq by requiring a non-default DemirbasId and capping Aciklama at 500
 * characters. A null Aciklama passes the length rule.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class DemirbasSayimiReqValidator : AbstractValidator<DemirbasSayimiReq>
{
    public DemirbasSayimiReqValidator()
    {
        RuleFor(r => r.DemirbasId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
