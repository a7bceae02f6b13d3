/*
 * Validates a StokHareketReq: StokKalemId is required, HareketTipi must be a defined enum member,
 * Miktar must be positive, BirimFiyat must be non-negative, and Aciklama has a length cap.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class StokHareketReqValidator : AbstractValidator<StokHareketReq>
{
    public StokHareketReqValidator()
    {
        RuleFor(r => r.StokKalemId)
            .NotEmpty()
            .WithMessage("{PropertyName} zorunludur.");

        // IsInEnum rejects a numeric value cast to the enum that matches no declared member.
        RuleFor(r => r.HareketTipi)
            .IsInEnum()
            .WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        // This rule is strictly positive, so a Miktar of 0 fails. By contrast, BirimFiyat below
        // accepts 0.
        RuleFor(r => r.Miktar)
            .GreaterThan(0)
            .WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        RuleFor(r => r.BirimFiyat)
            .GreaterThanOrEqualTo(0)
            .WithMessage("{PropertyName} negatif olamaz.");

        RuleFor(r => r.Aciklama)
            .MaximumLength(255)
            .WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
