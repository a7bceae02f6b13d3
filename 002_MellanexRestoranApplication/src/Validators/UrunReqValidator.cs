/*
 * Checks a product request before create or update. It requires a category and a name, and caps
 * the lengths of the code, name and description. Price and preparation time must be non-negative,
 * the tax rate is bounded by EnYuksekKdvOrani, and an optional photo has a size cap.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// Urun kaydini olusturma ve guncelleme icin ayni kurallara tabi tutar.
/// </summary>
public class UrunReqValidator : AbstractValidator<UrunReq>
{
    private const decimal EnYuksekKdvOrani = 100;

    public UrunReqValidator()
    {
        RuleFor(r => r.KategoriId)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.");

        RuleFor(r => r.UrunKodu)
            .MaximumLength(30).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.Ad)
            .NotEmpty().WithMessage("{PropertyName} zorunludur.")
            .MaximumLength(150).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.Aciklama)
            .MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r.Fiyat)
            .GreaterThanOrEqualTo(0).WithMessage("{PropertyName} negatif olamaz.");

        // Both bounds are inclusive, so 0 and 100 pass and 100.01 fails.
        RuleFor(r => r.KdvOrani)
            .InclusiveBetween(0, EnYuksekKdvOrani).WithMessage("{PropertyName} geçerli bir değer olmalıdır.");

        // 3_145_728 is 3 × 1024 × 1024, which matches the 3 MB message. The When guard keeps
        // Length from being read on a null photo, so a request without a photo passes this rule.
        RuleFor(r => r.Foto)
            .Must(foto => foto.Length <= 3_145_728)
            .When(r => r.Foto is not null)
            .WithMessage("Fotoğraf en fazla 3 MB olabilir.");

        RuleFor(r => r.HazirlikSuresiDk)
            .GreaterThanOrEqualTo((short)0).WithMessage("{PropertyName} negatif olamaz.");
    }
}
