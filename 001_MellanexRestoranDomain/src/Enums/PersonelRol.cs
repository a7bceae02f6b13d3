/*
 * Six staff roles numbered 1 to 6; the default value zero names no role at all.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PersonelRol
{
    Yonetici = 1,
    Kasiyer = 2,
    Garson = 3,
    Mutfak = 4,
    Kurye = 5,
    SubeMuduru = 6
}
