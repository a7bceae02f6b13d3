/*
 * Rejects a KalemMiktarReq whose Miktar is zero or negative; for example, 0 fails and 1 passes.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KalemMiktarReqValidator : AbstractValidator<KalemMiktarReq>
{
    public KalemMiktarReqValidator()
    {
        RuleFor(r => r.Miktar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
    }
}
