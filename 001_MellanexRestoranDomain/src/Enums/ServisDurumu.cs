/*
 * Five service states numbered 1 to 5; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum ServisDurumu
{
    Acik = 1,
    DevamEdiyor = 2,
    Tamamlandi = 3,
    TeslimEdildi = 4,
    IptalEdildi = 5
}
