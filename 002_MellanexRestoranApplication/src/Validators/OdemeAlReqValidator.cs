/*
 * Validates an OdemeAlReq: OdemeTipiId must be non-empty and Tutar strictly positive, while
 * OdenenTutar may be zero.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class OdemeAlReqValidator : AbstractValidator<OdemeAlReq>
{
    public OdemeAlReqValidator()
    {
        RuleFor(r => r.OdemeTipiId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
        // Zero fails here, unlike the OdenenTutar rule below.
        RuleFor(r => r.Tutar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
        RuleFor(r => r.OdenenTutar).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
