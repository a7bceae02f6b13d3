/*
 * Lists 14 allergens valued 1 to 14. No member has the value 0, so default(Alerjen) matches no
 * named allergen.
 */
namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Ürünün taşıyabileceği 14 temel alerjen.
/// </summary>
public enum Alerjen
{
    Gluten = 1,
    Kabuklular = 2,
    Yumurta = 3,
    Balik = 4,
    YerFistigi = 5,
    Soya = 6,
    Sut = 7,
    SertKabuklular = 8,
    Kereviz = 9,
    Hardal = 10,
    Susam = 11,
    Sulfit = 12,
    Lupen = 13,
    Yumusakcalar = 14
}
