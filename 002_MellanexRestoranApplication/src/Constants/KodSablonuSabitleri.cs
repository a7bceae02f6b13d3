/*
 * Code template limits: 4 digits by default, a minimum value of 1, and at most 50 tries.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class KodSablonuSabitleri
{
    public const short VarsayilanBasamak = 4;

    public const int EnAzDeger = 1;

    public const int EnCokDenemeSayisi = 50;
}
