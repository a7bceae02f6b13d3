/*
 * Three lock kinds numbered 0 to 2; Yok is zero, so an unset field defaults to it.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum PaylasimSutunKilidi
{
    Yok = 0,
    Zorunlu = 1,
    KodDegeri = 2
}
