/*
 * Holds the device-online threshold: 3, in minutes going by its name.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class KasaSabitleri
{
    public const int CihazCevrimiciEsigiDk = 3;
}
