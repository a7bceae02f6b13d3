/*
 * Two members, Ethernet = 1 and Seri = 2; no member has the value 0.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum OkcCercevelemesi
{
    Ethernet = 1,
    Seri = 2
}
