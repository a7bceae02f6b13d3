namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Starts at 1, so a zero module matches neither Restoran nor HizliSatis.
/// </summary>
public enum UrunModulu
{
    Restoran = 1,     // Restoran+Marketci (varsayilan)
    HizliSatis = 2    // Pastane/Kurabiyeci — sadece HizliSatis'de gorunur
}
