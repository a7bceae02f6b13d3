/*
 * Holds the main warehouse's display name as a single Turkish string.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class DepoSabitleri
{
    public const string AnaDepoAdi = "Merkez Depo";
}
