/*
 * Two count entry modes, Ekle as 1 and Degistir as 2; zero names neither.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum SayimGirisKipi
{
    Ekle = 1,
    Degistir = 2
}
