/*
 * Validates a ServisFisiReq with FluentValidation, which runs every rule and collects all
 * failures: CariId and Konu are required, Konu, Ekipman, ArizaAciklama and Aciklama have length
 * caps, and Ucret must not be negative.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class ServisFisiReqValidator : AbstractValidator<ServisFisiReq>
{
    public ServisFisiReqValidator()
    {
        // NotEmpty fails on null and on the type's default value, so an unset identifier is
        // rejected too.
        RuleFor(r => r.CariId)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.");

        // Each WithMessage applies only to the validator just before it. A 201-character Konu
        // fails only the length check, and 200 characters pass.
        RuleFor(r => r.Konu)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(200)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        // MaximumLength lets null through, so Ekipman, ArizaAciklama and Aciklama may be omitted
        // but stay bounded.
        RuleFor(r => r.Ekipman)
            .MaximumLength(200)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.ArizaAciklama)
            .MaximumLength(1000)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.Ucret)
            .GreaterThanOrEqualTo(0)
            .WithMessage("{PropertyName} negatif olamaz.");

        RuleFor(r => r.Aciklama)
            .MaximumLength(500)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
