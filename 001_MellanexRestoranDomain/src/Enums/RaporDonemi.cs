/*
 * Four report periods numbered 1 to 4; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum RaporDonemi
{
    Gunluk = 1,
    Haftalik = 2,
    Aylik = 3,
    Yillik = 4
}
