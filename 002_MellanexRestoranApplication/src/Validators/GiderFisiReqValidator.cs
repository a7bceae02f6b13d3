/*
 * Validates a GiderFisiReq with the same amount, rate and length limits as GelirFisiReqValidator.
 * Instead of a Baslik, it requires a GiderTuruId.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class GiderFisiReqValidator : AbstractValidator<GiderFisiReq>
{
    public GiderFisiReqValidator()
    {
        // NotEmpty fails on the type's default value, so a request with an unset id is rejected.
        RuleFor(r => r.GiderTuruId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.Tutar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
        RuleFor(r => r.KdvOrani).InclusiveBetween(0, 100).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
        RuleFor(r => r.BelgeNo).MaximumLength(40).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
