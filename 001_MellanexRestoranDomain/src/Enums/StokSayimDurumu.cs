/*
 * Four stock count states numbered 1 to 4; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokSayimDurumu
{
    Acik = 1,
    Kapandi = 2,
    Iptal = 3,
    OnayBekliyor = 4
}
