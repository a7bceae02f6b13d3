/*
 * Immutable record pairing EnAzSecim and EnCokSecim with a read-only list of QrMenuSecenegi
 * records.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrMenuSecenekGrubu(
    Guid Id,
    string Ad,
    int EnAzSecim,
    int EnCokSecim,
    short Sira,
    IReadOnlyList<QrMenuSecenegi> Secenekler);
