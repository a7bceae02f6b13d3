/*
 * Implements ICanliYayinServisi by forwarding both calls unchanged to the singleton connection
 * manager. It holds no state of its own, so every scope broadcasts to the same set of connections,
 * and callers may omit the cancellation token.
 */
using Mellanex.Restoran.Application.Abstractions.Realtime;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.WebSockets.Baglantilar;

namespace Mellanex.Restoran.WebSockets.Servisler;

public sealed class CanliYayinServisi : ICanliYayinServisi
{
    private readonly SoketBaglantiYoneticisi _baglantiYoneticisi;

    public CanliYayinServisi(SoketBaglantiYoneticisi baglantiYoneticisi) =>
        _baglantiYoneticisi = baglantiYoneticisi;

    public Task YayinlaAsync(
        OlayKanal kanal,
        string mesaj,
        CancellationToken cancellationToken = default) =>
        _baglantiYoneticisi.YayinlaAsync(kanal, mesaj, cancellationToken);

    public Task TumuneYayinlaAsync(string mesaj, CancellationToken cancellationToken = default) =>
        _baglantiYoneticisi.TumuneYayinlaAsync(mesaj, cancellationToken);
}
