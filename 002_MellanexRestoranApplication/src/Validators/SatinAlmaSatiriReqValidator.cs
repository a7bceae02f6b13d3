/*
 * Validates one purchase order line, either on its own or for each line through the order
 * validator. The quantity must be positive, and the unit price must not be negative.
 */
using System;
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    public class SatinAlmaSatiriReqValidator : AbstractValidator<SatinAlmaSatiriReq>
    {
        public SatinAlmaSatiriReqValidator()
        {
            // Passes when the line has a non-empty item id or a non-blank new item name. A null id
            // with a new name passes, while a null id with a blank name fails.
            RuleFor(r => r.StokKalemId).Must((istek, kimlik) => (kimlik.HasValue && kimlik != Guid.Empty) || !string.IsNullOrWhiteSpace(istek.YeniKalemAdi)).WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.YeniKalemAdi).MaximumLength(150).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");
            // A missing unit is allowed; only a value that is given must be defined in the enum.
            RuleFor(r => r.Birim).IsInEnum().When(r => r.Birim.HasValue).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");
            RuleFor(r => r.Miktar).GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
            RuleFor(r => r.BirimFiyat).GreaterThanOrEqualTo(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
        }
    }
}
