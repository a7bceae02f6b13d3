/*
 * Seven marketplace order states numbered 1 to 7; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PazarYeriSiparisDurum
{
    Yeni = 1,
    KabulEdildi = 2,
    Hazir = 3,
    YolaCikti = 4,
    TeslimEdildi = 5,
    IptalEdildi = 6,
    Karsilanamadi = 7
}
