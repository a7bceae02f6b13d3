/*
 * Validates a MuhasebeFisiReq: Tarih and Satirlar must be non-empty, and every element of Satirlar
 * is then checked on its own.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class MuhasebeFisiReqValidator : AbstractValidator<MuhasebeFisiReq>
{
    public MuhasebeFisiReqValidator()
    {
        RuleFor(r => r.Tarih).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.Satirlar).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        // The child rules run per element, so a line with Borc and Alacak both zero still passes;
        // only negative amounts fail.
        RuleForEach(r => r.Satirlar).ChildRules(s =>
        {
            s.RuleFor(x => x.HesapKodu).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            s.RuleFor(x => x.Borc).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
            s.RuleFor(x => x.Alacak).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
        });
    }
}
