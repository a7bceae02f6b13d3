namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Tutar, miktar ve oran alanlarının hassasiyetleri.
/// </summary>
public static class ParaBirimiSabitleri
{
    /// <summary>
    /// These are precision and scale pairs. (14,2) leaves 12 integer digits for amounts, (12,3)
    /// leaves 9 for quantities, and (5,2) allows rates up to 999.99.
    /// </summary>
    public const int TutarHassasiyeti = 14;
    public const int TutarOndalik = 2;
    public const int MiktarHassasiyeti = 12;
    public const int MiktarOndalik = 3;
    public const int OranHassasiyeti = 5;
    public const int OranOndalik = 2;
}
