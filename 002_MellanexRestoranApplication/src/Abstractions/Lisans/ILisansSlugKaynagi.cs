using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Lisans;

/// <summary>
/// İşletme ve şube slug'larının imzalı anahtardan okunduğu kaynak.
/// </summary>
public interface ILisansSlugKaynagi
{
    /// <summary>
    /// These values are read from the signed key.
    /// </summary>
    string IsletmeNo { get; }

    string IsletmeSlug { get; }

    IReadOnlyList<string> SubeSluglari { get; }

    /// <summary>
    /// Anahtardaki kurulum türü; yoksa <c>null</c>.
    /// </summary>
    KurulumTuru? AnahtardakiTur { get; }
}
