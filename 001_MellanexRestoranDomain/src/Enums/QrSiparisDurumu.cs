/*
 * Three QR order states numbered 1 to 3; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum QrSiparisDurumu
{
    Bekliyor = 1,
    Onaylandi = 2,
    Reddedildi = 3
}
