namespace Mellanex.Restoran.Domain.Hesaplamalar;

/// <summary>Tek kapı adresi davranışı.</summary>
public static class TekKapiAdresi
{
    /// <summary>Gateway'in paylaşılan portu.</summary>
    public const int Port = 9923;

    /// <summary>Gateway'in path ile eşleştirdiği köken.</summary>
    public const string TabanYol = "/mellanex";

    /// <summary>
    /// Kullanıcının yazdığı host'u alıp port'u ve taban yolu ekler.
    /// Şema yazılmamışsa http kabul edilir; geçersiz ya da boş girdide boş döner.
    /// </summary>
    public static string Coz(string? girdi)
    {
        string host = (girdi ?? string.Empty).Trim().TrimEnd('/');
        if (host.Length == 0) return string.Empty;
        // Without a scheme Uri.TryCreate would not read "host:port" as a host, so http is assumed;
        // any typed port or path is dropped and replaced by the shared port and base path.
        if (!host.Contains("://", StringComparison.Ordinal)) host = "http://" + host;
        if (!Uri.TryCreate(host, UriKind.Absolute, out Uri? uri)) return string.Empty;
        return $"{uri.Scheme}://{uri.Host}:{Port}{TabanYol}";
    }
}
