/*
 * Validates a StokSayimReq: StokKalemId is required, SayilanMiktar must not be negative, and
 * Aciklama is limited to 255 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class StokSayimReqValidator : AbstractValidator<StokSayimReq>
{
    public StokSayimReqValidator()
    {
        RuleFor(r => r.StokKalemId)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.");

        // A SayilanMiktar of 0 passes, and only negative counts fail.
        RuleFor(r => r.SayilanMiktar)
            .GreaterThanOrEqualTo(0)
            .WithMessage("{PropertyName} negatif olamaz.");

        RuleFor(r => r.Aciklama)
            .MaximumLength(255)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
