namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// ÖKC ile iletişimde kullanılan aktarım yolu.
/// </summary>
public enum OkcAktarimi
{
    /// <summary>
    /// Numbered 1 to 5; an unset value (0) matches no transport.
    /// </summary>
    WebSocket = 1,
    Tcp = 2,
    Seri = 3,
    Http = 4,
    Bellek = 5
}
