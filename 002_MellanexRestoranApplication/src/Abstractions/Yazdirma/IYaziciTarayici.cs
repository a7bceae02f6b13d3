/*
 * Printer scan contract with one synchronous call that returns a YaziciTaramaSonucu.
 */
namespace Mellanex.Restoran.Application.Abstractions.Yazdirma;

public interface IYaziciTarayici
{
    YaziciTaramaSonucu Tara();
}
