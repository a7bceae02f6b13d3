/*
 * Three delivery models numbered 1 to 3; the default value zero matches none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PazarYeriTeslimatModeli
{
    RestoranKuryesi = 1,
    PlatformKuryesi = 2,
    GelAl = 3
}
