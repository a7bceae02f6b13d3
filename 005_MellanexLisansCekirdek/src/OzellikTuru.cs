/*
 * Marks a feature entry as a sub-module or an operation.
 */
namespace Mellanex.Lisans.Cekirdek
{
/// <summary>Özellik türü.</summary>
public enum OzellikTuru
{
    AltModul = 1,
    Islem = 2,
}
}
