/*
 * Sends one push message, with a title, body and string data, to a list of device tokens, while
 * Etkin reports whether sending is enabled.
 */
namespace Mellanex.Restoran.Application.Abstractions.Bildirim;

/// <summary>
/// Cihazlara anlık bildirim gönderme sözleşmesi.
/// </summary>
public interface IPushBildirimServisi
{
    bool Etkin { get; }

    Task GonderAsync(
        IReadOnlyList<string> cihazJetonlari,
        string baslik,
        string govde,
        IReadOnlyDictionary<string, string> veri,
        CancellationToken jeton);
}
