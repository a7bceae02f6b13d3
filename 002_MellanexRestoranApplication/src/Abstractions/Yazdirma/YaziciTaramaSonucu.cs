/*
 * Result of a printer and port scan, listing Windows printer names, COM ports and LPT ports. Each
 * init-only list defaults to an empty array rather than null.
 */
namespace Mellanex.Restoran.Application.Abstractions.Yazdirma;

/// <summary>Yazıcı ve port taramasının sonucu.</summary>
public class YaziciTaramaSonucu
{
    public IReadOnlyList<string> WindowsYazicilari { get; init; } = Array.Empty<string>();
    public IReadOnlyList<string> ComPortlari { get; init; } = Array.Empty<string>();
    public IReadOnlyList<string> LptPortlari { get; init; } = Array.Empty<string>();
}
