/*
 * Seven stock movement sources numbered 1 to 7; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokHareketKaynak
{
    Satis = 1,
    Alim = 2,
    Manuel = 3,
    Sayim = 4,
    IptalIade = 5,
    Talep = 6,
    Transfer = 7
}
