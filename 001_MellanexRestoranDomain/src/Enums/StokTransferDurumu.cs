/*
 * Four stock transfer states numbered 1 to 4; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokTransferDurumu
{
    Yolda = 1,
    TeslimAlindi = 2,
    Reddedildi = 3,
    Iptal = 4
}
