/*
 * Validates a commercial document request: customer, date, currency and at least one line item are
 * required. Each item must have a positive quantity, a non-negative unit price and VAT rate, and
 * either a product id or a service name.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators
{
    public class TicariBelgeReqValidator : AbstractValidator<TicariBelgeReq>
    {
        public TicariBelgeReqValidator()
        {
            RuleFor(r => r.CariId).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.Tarih).NotEmpty().WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.DovizKodu).NotEmpty().MaximumLength(3).WithMessage("{PropertyName} zorunludur.");
            RuleFor(r => r.Kalemler).NotEmpty().WithMessage("{PropertyName} zorunludur.");

            // Each element of Kalemler is checked on its own by the nested rules, so an error
            // points to a single item.
            RuleForEach(r => r.Kalemler).ChildRules(k =>
            {
                k.RuleFor(x => x.Miktar).GreaterThan(0m).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");
                k.RuleFor(x => x.BirimFiyat).GreaterThanOrEqualTo(0m).WithMessage("{PropertyName} negatif olamaz.");
                k.RuleFor(x => x.KdvOrani).GreaterThanOrEqualTo(0m).WithMessage("{PropertyName} negatif olamaz.");
                // The rule applies to the whole item, so it passes when either a product id is set
                // or a non-blank service name is given.
                k.RuleFor(x => x).Must(s => s.UrunId.HasValue || !string.IsNullOrWhiteSpace(s.HizmetAdi)).WithMessage("{PropertyName} zorunludur.");
            });
        }
    }
}
