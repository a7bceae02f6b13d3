/*
 * Call device settings: default port 3520, a port ceiling of 65535 (the largest TCP/UDP port
 * number), and length caps for name, address and line.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class AramaCihaziSabitleri
{
    public const int VarsayilanAgPortu = 3520;
    public const int EnBuyukPort = 65535;
    public const int AdUzunlugu = 100;
    public const int AdresUzunlugu = 100;
    public const int HatUzunlugu = 20;
}
