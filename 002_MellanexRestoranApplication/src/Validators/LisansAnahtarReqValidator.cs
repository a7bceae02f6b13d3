/*
 * Validates a license key request, accepting any non-empty Anahtar between 20 and 4000 characters
 * without checking its format.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class LisansAnahtarReqValidator : AbstractValidator<LisansAnahtarReq>
{
    public LisansAnahtarReqValidator()
    {
        RuleFor(x => x.Anahtar).NotEmpty().MinimumLength(20).MaximumLength(4000);
    }
}
