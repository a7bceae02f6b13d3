/*
 * Schema names, the connection name and column lengths for database mapping.
 */
namespace Mellanex.Restoran.Domain.Constants;

/// <summary>
/// Veritabanı şemasına ait sabitler.
/// </summary>
public static class VeritabaniSabitleri
{
    public const string Sema = "restoran";
    public const string BaglantiAdi = "PostgreSQL";
    public const string LogSemasi = "log";
    public const int EnumUzunlugu = 40;
    /// <summary>
    /// Seven characters hold a '#' followed by six hex digits, the form of VarsayilanRenkKodu.
    /// </summary>
    public const int RenkKoduUzunlugu = 7;
    public const string VarsayilanRenkKodu = "#607D8B";
}
