/*
 * Two scale barcode kinds, Agirlik as 1 and Fiyat as 2; zero names neither.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum TartiBarkodTuru
{
    Agirlik = 1,
    Fiyat = 2
}
