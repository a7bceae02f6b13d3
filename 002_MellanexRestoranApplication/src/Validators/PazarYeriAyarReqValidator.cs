/*
 * Validates a PazarYeriAyarReq: Platform must be a defined enum member and SaticiId is required,
 * while the other credential and identifier strings are optional and only have length limits.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class PazarYeriAyarReqValidator : AbstractValidator<PazarYeriAyarReq>
{
    public PazarYeriAyarReqValidator()
    {
        // IsInEnum rejects a numeric value that matches no declared member, such as an
        // out-of-range integer cast to the enum.
        RuleFor(r => r.Platform).IsInEnum().WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
        RuleFor(r => r.SaticiId).NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.ApiAnahtari).MaximumLength(255).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.ApiSifresi).MaximumLength(255).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.MagazaId).MaximumLength(100).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.WebhookGizliAnahtari).MaximumLength(255).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        // The When condition skips the email check for null, empty or whitespace input, so the
        // field stays optional but must be a valid address when filled.
        RuleFor(r => r.YetkiliEposta).EmailAddress().WithMessage("{PropertyName} geçerli bir değer olmalıdır.")
            .When(r => !string.IsNullOrWhiteSpace(r.YetkiliEposta));
    }
}
