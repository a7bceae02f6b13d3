/*
 * Checks a request to open a bill before it reaches the service layer. The sale type must be a
 * defined enum member, a table id is required only for table sales, the guest count must be
 * positive, and the free-text fields are length-capped. Like the other validators here, it is
 * picked up by assembly scanning in AddApplicationServices.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// <see cref="AdisyonAcReq"/> için temel istemci doğrulamaları.
/// </summary>
public class AdisyonAcReqValidator : AbstractValidator<AdisyonAcReq>
{
    public AdisyonAcReqValidator()
    {
        RuleFor(r => r.SatisTipi)
            .IsInEnum().WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        // Masa satışlarında MasaId zorunlu; paket satışlarda boş olabilir
        When(w => w.SatisTipi == SatisTipi.Masa, () =>
        {
            // For non-table sales this rule is skipped entirely, so a missing MasaId passes.
            RuleFor(r => r.MasaId)
                .NotEmpty().WithMessage("{PropertyName} zorunludur.");
        });

        RuleFor(r => r.MisafirSayisi)
            .GreaterThan((short)0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        RuleFor(r => r.Aciklama).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.MusteriAdi).MaximumLength(150).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.MusteriTelefon).MaximumLength(20).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
        RuleFor(r => r.MusteriAdres).MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
    }
}
