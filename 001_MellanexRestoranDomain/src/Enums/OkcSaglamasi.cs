/*
 * Picks LRC or CRC-16, valued 1 and 2; no member has the value 0.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum OkcSaglamasi
{
    Lrc = 1,
    Crc16 = 2
}
