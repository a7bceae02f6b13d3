/*
 * Validates a PersonelAvansReq: PersonelId is required and Tutar must be strictly positive.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class PersonelAvansReqValidator : AbstractValidator<PersonelAvansReq>
{
    public PersonelAvansReqValidator()
    {
        RuleFor(r => r.PersonelId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        RuleFor(r => r.Tutar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
        // Aciklama is optional, since it has no NotEmpty rule and a null value passes the
        // 500-character length check.
        RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
