/*
 * Three production states numbered 1 to 3; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum UretimDurumu
{
    Planlandi = 1,
    Uretildi = 2,
    IptalEdildi = 3
}
