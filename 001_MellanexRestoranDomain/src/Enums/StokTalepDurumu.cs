/*
 * Five stock request states numbered 1 to 5; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokTalepDurumu
{
    Bekliyor = 1,
    Karsilandi = 2,
    KismenKarsilandi = 3,
    Reddedildi = 4,
    Iptal = 5
}
