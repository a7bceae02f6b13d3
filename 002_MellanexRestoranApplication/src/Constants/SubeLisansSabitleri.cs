/*
 * Holds a single byte constant, copied into callers at compile time.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class SubeLisansSabitleri
{
    public const byte MerkezAlaniSurumu = 9;
}
