/*
 * Holds a display text, a log template and a default base address for the courier code.
 */
namespace Mellanex.Restoran.Application.Constants;

public static class KuryeSabitleri
{
    public const string TahsilatAciklamasi = "Kurye tahsilatı";
    /// <summary>
    /// Named placeholders make this a message template; string.Format would reject it.
    /// </summary>
    public const string TahsilatIslenemediGunlugu = "Kurye tahsilatı adisyona işlenemedi: {AdisyonId} {Neden}";

    /// <summary>
    /// The address has no trailing slash, so any appended path needs its own leading '/'.
    /// </summary>
    public const string VarsayilanRotaSunucusu = "https://router.project-osrm.org";
}
