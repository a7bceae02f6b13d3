/*
 * Caps the remembered-users count at 20, going by the constant's name.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class GirisSabitleri
{
    public const int EnCokHatirlananKullanici = 20;
}
