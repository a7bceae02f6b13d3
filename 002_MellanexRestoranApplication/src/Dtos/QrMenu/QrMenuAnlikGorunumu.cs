using Mellanex.Restoran.Domain.QrMenu.Draft;

namespace Mellanex.Restoran.Application.Dtos.QrMenu;

/// <summary>
/// Taslağın anlık türetilmiş görünümü: paket ve önizleme görselleri.
/// </summary>
/// <param name="Paket">Türetilen paket.</param>
/// <param name="Gorseller">Önizleme için görsel baytları.</param>
public record QrMenuAnlikGorunumu(
    QrMenuPaketi Paket,
    IReadOnlyDictionary<string, byte[]> Gorseller);
