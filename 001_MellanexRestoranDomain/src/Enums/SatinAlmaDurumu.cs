/*
 * Six purchase states numbered 1 to 6; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum SatinAlmaDurumu
{
    Taslak = 1,
    Gonderildi = 2,
    KismenTeslimAlindi = 3,
    TeslimAlindi = 4,
    Kapandi = 5,
    Iptal = 6
}
