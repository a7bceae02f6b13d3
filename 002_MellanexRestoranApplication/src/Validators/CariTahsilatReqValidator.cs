/*
 * Validates a CariTahsilatReq by requiring a CariId and an OdemeTipiId. It accepts either a single
 * positive Tutar or a Dagitim list whose amounts sum above zero, and it caps Aciklama at 255
 * characters.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class CariTahsilatReqValidator : AbstractValidator<CariTahsilatReq>
{
    public CariTahsilatReqValidator()
    {
        RuleFor(r => r.CariId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.OdemeTipiId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        // Her iki duruma izin ver: tek tutar VEYA detaylı dağıtım (en az biri > 0 olmalı)
        RuleFor(r => r.Tutar)
            .GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.")
            .When(r => r.Dagitim == null || r.Dagitim.Count == 0);
        // This rule runs only when the list has items, so the null-forgiving d! never meets null.
        // Entries of 30 and -10 sum to 20 and pass, and in that case Tutar itself goes unchecked.
        RuleFor(r => r.Dagitim)
            .Must(d => d!.Sum(x => x.Tutar) > 0)
            .WithMessage("{PropertyName} sıfırdan büyük olmalıdır.")
            .When(r => r.Dagitim != null && r.Dagitim.Count > 0);
        RuleFor(r => r.Aciklama).MaximumLength(255).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
