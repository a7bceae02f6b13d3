/*
 * Five stock movement types numbered 1 to 5; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokHareketTipi
{
    Giris = 1,
    Cikis = 2,
    Fire = 3,
    Sayim = 4,
    Iade = 5
}
