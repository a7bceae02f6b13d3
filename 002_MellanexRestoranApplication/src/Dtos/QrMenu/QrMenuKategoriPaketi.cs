/*
 * Immutable record nesting QrMenuUrunPaketi records in Urunler; equality compares that list by
 * reference.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrMenuKategoriPaketi(
    Guid Id,
    string Ad,
    short Sira,
    string? GorselHash,
    IReadOnlyList<QrMenuUrunPaketi> Urunler);
