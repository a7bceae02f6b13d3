using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.MobilKopru;

/// <summary>
/// Yayınlanmayı bekleyen olayları tutan tampon.
/// </summary>
public interface IMobilKopruYayinci
{
    /// <summary>
    /// Only adds the event to the buffer; OkuAsync hands events out.
    /// </summary>
    void Yayinla(OlayKanal kanal, string? mesaj);

    /// <summary>
    /// Reading ends when the token is cancelled.
    /// </summary>
    IAsyncEnumerable<(OlayKanal Kanal, string? Mesaj)> OkuAsync(
        CancellationToken iptalJetonu);
}
