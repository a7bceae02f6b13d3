/*
 * Five contract periods numbered 1 to 5; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum SozlesmePeriyodu
{
    TekSeferlik = 1,
    Aylik = 2,
    UcAylik = 3,
    AltiAylik = 4,
    Yillik = 5
}
