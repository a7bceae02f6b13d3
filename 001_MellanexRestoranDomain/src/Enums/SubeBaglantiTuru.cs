/*
 * Two branch connection kinds, Kopru as 1 and SabitIp as 2; zero names neither.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum SubeBaglantiTuru
{
    Kopru = 1,
    SabitIp = 2
}
