/*
 * Account codes and journal descriptions for period-end closing. Class-6 result accounts are moved
 * into 690, then 690 is moved into 590 or 591.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Dönem sonu muhasebe işlemlerine ait sabitler.
/// </summary>
public static class MuhasebeSabitleri
{
    /// <summary>
    /// Stored as a char rather than a string, so it matches exactly one character.
    /// </summary>
    public const char SonucHesapSinifi = '6';
    public const string DonemKarZarar = "690";
    public const string DonemNetKar = "590";
    public const string DonemNetZarar = "591";
    public const string SonucDevirAciklama = "Dönem sonu: sonuç hesaplarının 690 Dönem Kârı veya Zararı hesabına devri";
    public const string KarZararAciklama = "Dönem sonu: 690 Dönem Kârı veya Zararı hesabının 590/591 hesabına devri";
}
