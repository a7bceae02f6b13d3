/*
 * Exposes every licensable feature record and, separately, the list of feature codes that are
 * applied.
 */
using Mellanex.Restoran.Application.Ozellik;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>Lisanslanabilir özelliklerin kataloğu.</summary>
public interface IOzellikKatalogu
{
    IReadOnlyList<OzellikKaydi> Tumu { get; }

    IReadOnlyList<string> UygulananKodlar { get; }
}
