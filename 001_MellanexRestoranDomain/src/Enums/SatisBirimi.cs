/*
 * Two sales units, Adet as 1 and Kilogram as 2; zero names neither.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum SatisBirimi
{
    Adet = 1,
    Kilogram = 2
}
