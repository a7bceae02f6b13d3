/*
 * Publishes a string message either to one OlayKanal or, through TumuneYayinlaAsync, with no
 * channel; the token is optional.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Realtime;

public interface ICanliYayinServisi
{
    Task YayinlaAsync(OlayKanal kanal, string mesaj, CancellationToken cancellationToken = default);
    Task TumuneYayinlaAsync(string mesaj, CancellationToken cancellationToken = default);
}
