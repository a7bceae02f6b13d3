/*
 * Six delivery states numbered 1 to 6; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum TeslimatDurumu
{
    Bekliyor = 1,
    Atandi = 2,
    YolaCikti = 3,
    TeslimEdildi = 4,
    Basarisiz = 5,
    Iptal = 6
}
