/*
 * Name and code of the central branch. Its code, MRK001, has 6 characters and fits the
 * 10-character limit.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Şubelere ait sabitler.
/// </summary>
public static class SubeSabitleri
{
    public const string MerkezSubeAdi = "Merkez";
    public const string MerkezSubeKodu = "MRK001";
    public const int EnFazlaKodUzunlugu = 10;
}
