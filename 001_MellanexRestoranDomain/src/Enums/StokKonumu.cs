/*
 * Three stock locations numbered 1 to 3; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokKonumu
{
    Depo = 1,
    Raf = 2,
    Karantina = 3
}
