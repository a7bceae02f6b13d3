/*
 * Validates the administrator account created during setup: required name fields, a lowercase
 * username and a password, with minimum lengths taken from KurulumSabitleri.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

public class KurulumYoneticiReqValidator : AbstractValidator<KurulumYoneticiReq>
{
    public KurulumYoneticiReqValidator()
    {
        RuleFor(x => x.Ad).NotEmpty().MaximumLength(60);
        RuleFor(x => x.Soyad).NotEmpty().MaximumLength(60);

        // Only a-z, digits, '.', '_' and '-' match, so 'Ali' or 'ali veli' fail, and the custom
        // message covers this check alone.
        RuleFor(x => x.KullaniciAdi)
            .NotEmpty()
            .MinimumLength(KurulumSabitleri.EnAzKullaniciAdiUzunlugu)
            .MaximumLength(60)
            .Matches(@"^[a-z0-9._-]+$")
            .WithMessage("Kullanıcı adı yalnızca küçük harf, rakam, nokta, tire ve alt çizgi içerebilir.");

        RuleFor(x => x.Sifre)
            .NotEmpty()
            .MinimumLength(KurulumSabitleri.EnAzSifreUzunlugu)
            .MaximumLength(100);
    }
}
