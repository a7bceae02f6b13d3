/*
 * Seven stock units numbered 1 to 7; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokBirim
{
    Adet = 1,
    Kg = 2,
    Gr = 3,
    Lt = 4,
    Ml = 5,
    Paket = 6,
    Porsiyon = 7
}
