namespace Mellanex.Restoran.Domain.Guvenlik;

/// <summary>
/// Hassas alanları görünüme çıkarmadan önce sar. Kalıcı veri değişmez;
/// düz metin yalnızca yönettiğimiz süreçte oluşur.
/// </summary>
public static class HassasVeriMaskeleyici
{
    private const int GorunenKarakterSayisi = 4;
    private const string MaskeOneki = "****";

    /// <summary>Son 4 karakter görünür: ****3456.</summary>
    public static string? Maskele(string? acikDeger)
    {
        if (string.IsNullOrWhiteSpace(acikDeger))
        {
            return null;
        }

        var d = acikDeger.Trim();
        // Values of 4 characters or fewer show only the prefix, so no character ever leaks;
        // "12345" becomes "****2345".
        return d.Length <= GorunenKarakterSayisi
            ? MaskeOneki
            : MaskeOneki + d[^GorunenKarakterSayisi..];
    }
}
