/*
 * Immutable positional record whose members are set once through its constructor.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrMenuMasaPaketi(
    Guid Id,
    string MasaNo,
    string SalonAdi,
    short Sira);
