/*
 * Ten stock warning types numbered 1 to 10; the default value zero matches no warning at all.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum StokUyariTipi
{
    NegatifStok = 1,
    Tukendi = 2,
    KritikAltinda = 3,
    SiparisNoktasinda = 4,
    TukenmekUzere = 5,
    FazlaStok = 6,
    Hareketsiz = 7,
    SktGecti = 8,
    SktYaklasiyor = 9,
    YuksekFire = 10
}
