/*
 * Validates a KasaHareketReq: KasaId must be set, Tutar must exceed zero, and BelgeNo and Aciklama
 * are optional text limited to 40 and 500 characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KasaHareketReqValidator : AbstractValidator<KasaHareketReq>
{
    public KasaHareketReqValidator()
    {
        RuleFor(r => r.KasaId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.Tutar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
        // A null BelgeNo passes, because the length rule skips null values.
        RuleFor(r => r.BelgeNo).MaximumLength(40).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
