/*
 * Three printer character sets numbered 1 to 3; these numbers are not the code page numbers.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum YaziciKarakterKumesi
{
    Pc857 = 1,
    Pc850 = 2,
    Pc852 = 3
}
