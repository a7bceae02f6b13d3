/*
 * Background service that sends a JSON heartbeat to every open connection every 20 seconds through
 * TumuneYayinlaAsync. The message carries tip "Nabiz" and the current UTC time.
 */
using Microsoft.Extensions.Hosting;
using Mellanex.Restoran.WebSockets.Baglantilar;
using System.Text.Json;

namespace Mellanex.Restoran.WebSockets.Servisler;

public sealed class SoketNabizServisi : BackgroundService
{
    private static readonly TimeSpan NabizAraligi = TimeSpan.FromSeconds(20);

    private readonly SoketBaglantiYoneticisi _baglantiYoneticisi;

    public SoketNabizServisi(SoketBaglantiYoneticisi baglantiYoneticisi) =>
        _baglantiYoneticisi = baglantiYoneticisi;

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        using var zamanlayici = new PeriodicTimer(NabizAraligi);

        // The first heartbeat goes out after 20 seconds, not at startup; cancelling stoppingToken
        // makes the wait throw and ends the loop.
        while (await zamanlayici.WaitForNextTickAsync(stoppingToken))
        {
            // Awaited, so a slow broadcast delays the next tick; PeriodicTimer merges missed ticks
            // into one instead of queuing them.
            await _baglantiYoneticisi.TumuneYayinlaAsync(NabizMesajiUret(), stoppingToken);
        }
    }

    private static string NabizMesajiUret() =>
        JsonSerializer.Serialize(new { tip = "Nabiz", sunucuZamani = DateTime.UtcNow });
}
