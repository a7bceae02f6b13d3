/*
 * Validates a venue setup request's salon name, table count and per-table capacity.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KurulumMekanReqValidator : AbstractValidator<KurulumMekanReq>
{
    public KurulumMekanReqValidator()
    {
        RuleFor(x => x.SalonAdi).NotEmpty().MaximumLength(100);
        // Both bounds are inclusive, so 1 and 100 pass while 0 and 101 fail.
        RuleFor(x => x.MasaSayisi).InclusiveBetween((short)1, (short)100);
        RuleFor(x => x.MasaKapasitesi).InclusiveBetween((short)1, (short)50);
    }
}
