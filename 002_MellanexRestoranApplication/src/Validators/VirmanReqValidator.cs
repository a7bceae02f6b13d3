/*
 * Checks a transfer request: the amount must be positive and the description at most 500
 * characters. There must be exactly one source and one target, each either a kasa or a banka id,
 * and they must not be the same account. The three account rules validate the whole request and
 * run independently, so one request can collect several of their messages.
 */
using FluentValidation;
using Mellanex.Restoran.Application.Dtos.Requests;

namespace Mellanex.Restoran.Application.Validators;

/// <summary>
/// Virman olusturma istegi icin kurallar: tutar sifirdan buyuk, kaynak ve hedef hesap
/// birbirinden farkli ve ikisi de tam olarak bir kasa ya da bir banka olmali.
/// </summary>
public class VirmanReqValidator : AbstractValidator<VirmanReq>
{
    public VirmanReqValidator()
    {
        RuleFor(r => r.Tutar)
            .GreaterThan(0).WithMessage("{PropertyName} sıfırdan büyük olmalıdır.");

        RuleFor(r => r.Aciklama)
            .MaximumLength(500).WithMessage("{PropertyName} en fazla {MaxLength} karakter olabilir.");

        RuleFor(r => r)
            .Must(KaynakTekHesap).WithMessage("Kaynak olarak yalnız bir kasa ya da banka seçilmelidir.");

        RuleFor(r => r)
            .Must(HedefTekHesap).WithMessage("Hedef olarak yalnız bir kasa ya da banka seçilmelidir.");

        RuleFor(r => r)
            .Must(FarkliHesap).WithMessage("Kaynak ve hedef hesap aynı olamaz.");

        return;

        static bool KaynakTekHesap(VirmanReq r)
        {
            // Counts the ids that are set: both set gives 2 and neither gives 0, and either case
            // fails.
            return (r.KaynakKasaId.HasValue ? 1 : 0) + (r.KaynakBankaId.HasValue ? 1 : 0) == 1;
        }

        static bool HedefTekHesap(VirmanReq r)
        {
            return (r.HedefKasaId.HasValue ? 1 : 0) + (r.HedefBankaId.HasValue ? 1 : 0) == 1;
        }

        static bool FarkliHesap(VirmanReq r)
        {
            // Only ids of the same kind are compared, so KaynakKasaId 5 with HedefBankaId 5
            // passes.
            if (r.KaynakKasaId.HasValue && r.HedefKasaId.HasValue && r.KaynakKasaId == r.HedefKasaId)
            {
                return false;
            }

            return !(r.KaynakBankaId.HasValue && r.HedefBankaId.HasValue && r.KaynakBankaId == r.HedefBankaId);
        }
    }
}
