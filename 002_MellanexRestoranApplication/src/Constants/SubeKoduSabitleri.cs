/*
 * Holds the setting key and attempt limit used when producing branch codes.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class SubeKoduSabitleri
{
    public const string SablonAyari = "numara.sube";
    public const int DenemeSiniri = 1000;
}
