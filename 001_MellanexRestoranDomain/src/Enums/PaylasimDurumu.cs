/*
 * Four sharing states numbered 1 to 4; an unset value, zero, matches none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PaylasimDurumu
{
    Beklemede = 1,
    Onaylandi = 2,
    Reddedildi = 3,
    Tamamlandi = 4
}
