/*
 * Validates a whole purchase order. A supplier id and at least one line are required, and the
 * description limit comes from a shared constant.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Constants;

namespace Mellanex.Restoran.Application.Validators
{
    public class SatinAlmaSiparisiReqValidator : AbstractValidator<SatinAlmaSiparisiReq>
    {
        public SatinAlmaSiparisiReqValidator()
        {
            RuleFor(r => r.TedarikciId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.Aciklama).MaximumLength(SatinAlmaSabitleri.AciklamaUzunlugu).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            RuleFor(r => r.Satirlar).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            // Each line goes through the line validator. A null or empty list has no lines to
            // check, so only the NotEmpty rule above reports it.
            RuleForEach(r => r.Satirlar).SetValidator(new SatinAlmaSatiriReqValidator());
        }
    }
}
