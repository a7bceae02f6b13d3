/*
 * Six reservation states numbered 1 to 6; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum RezervasyonDurumu
{
    Beklemede = 1,
    Onaylandi = 2,
    GirisYapildi = 3,
    CikisYapildi = 4,
    Iptal = 5,
    Gelmedi = 6
}
