/*
 * Validates a table transfer request, only requiring YeniMasaId to be non-empty; NotEmpty also
 * rejects its type's default value.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class MasaTransferReqValidator : AbstractValidator<MasaTransferReq>
{
    public MasaTransferReqValidator()
    {
        RuleFor(r => r.YeniMasaId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");
    }
}
