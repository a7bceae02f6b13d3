/*
 * Immutable positional record; EkFiyat is decimal, so sums avoid binary floating-point rounding.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrMenuSecenegi(
    Guid Id,
    string Ad,
    decimal EkFiyat,
    short Sira);
