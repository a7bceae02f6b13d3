/*
 * Three marketplace platforms numbered 1 to 3; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PazarYeriPlatform
{
    TrendyolGo = 1,
    Yemeksepeti = 2,
    MigrosYemek = 3
}
