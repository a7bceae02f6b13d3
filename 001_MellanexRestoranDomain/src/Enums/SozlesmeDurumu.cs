/*
 * Five contract states numbered 1 to 5; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum SozlesmeDurumu
{
    Taslak = 1,
    Aktif = 2,
    Donduruldu = 3,
    Bitti = 4,
    IptalEdildi = 5
}
