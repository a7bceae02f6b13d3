/*
 * Three upgrade kinds numbered 0 to 2; Guncel is zero and therefore the default.
 */
namespace Mellanex.Restoran.Domain.Enums;

public enum SurumYukseltmeTuru
{
    Guncel = 0,
    UcretsizYama = 1,
    UcretliYukseltme = 2
}
