/*
 * Four reservation channels numbered 1 to 4; the default value zero names none of them.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum RezervasyonKanali
{
    Dogrudan = 1,
    Telefon = 2,
    Online = 3,
    Acenta = 4
}
