/*
 * Twelve report breakdowns numbered 0 to 11; Gun is zero, so an unset value reads as Gun.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum RaporKirilimi
{
    Gun = 0,
    Hafta = 1,
    Ay = 2,
    Saat = 3,
    HaftaGunu = 4,
    Urun = 5,
    Kategori = 6,
    Personel = 7,
    SatisKanali = 8,
    OdemeTipi = 9,
    Masa = 10,
    Sube = 11
}
