/*
 * Validates a GelirFisiReq with a required Baslik of up to 200 characters, a strictly positive
 * Tutar and a KdvOrani from 0 to 100 inclusive. BelgeNo and Aciklama are optional and
 * length-capped.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class GelirFisiReqValidator : AbstractValidator<GelirFisiReq>
{
    public GelirFisiReqValidator()
    {
        RuleFor(r => r.Baslik).NotEmpty().WithMessage("{PropertyName} zorunludur.").MaximumLength(200).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Tutar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
        // A rate of zero passes, so entries without KDV are accepted, and 100 is the highest
        // accepted value.
        RuleFor(r => r.KdvOrani).InclusiveBetween(0, 100).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
        RuleFor(r => r.BelgeNo).MaximumLength(40).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
