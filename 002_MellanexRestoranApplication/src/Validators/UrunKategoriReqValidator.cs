/*
 * Checks a product category request before it is saved: a required name of at most 75 characters,
 * a colour code in #RRGGBB form and a non-negative order value.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// UrunKategori kaydini olusturma ve guncelleme icin ayni kurallara tabi tutar.
/// </summary>
public class UrunKategoriReqValidator : AbstractValidator<UrunKategoriReq>
{
    /// <summary>
    /// Requires a hash followed by exactly six hex digits in either case, so "#1A2b3C" passes while
    /// "#FFF" and "1A2B3C" fail.
    /// </summary>
    private const string RenkKoduDeseni = "^#([0-9a-fA-F]{6})$";

    public UrunKategoriReqValidator()
    {
        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(75).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.RenkKodu)
            .Matches(RenkKoduDeseni).WithMessage("{PropertyName} #RRGGBB biçiminde olmalıdır.");

        RuleFor(r => r.Sira)
            .GreaterThanOrEqualTo((short)0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
