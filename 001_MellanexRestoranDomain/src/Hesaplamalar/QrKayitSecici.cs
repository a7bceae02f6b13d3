using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Hesaplamalar;

public static class QrKayitSecici
{
    /// <summary>
    /// Aynı QR değerini taşıyan ayarlardan önce gizli anahtarı olanı tercih eder;
    /// eşitlikte restoran modülüne ait ayar öne alınır.
    /// </summary>
    public static QrMenuAyar? Sec(IEnumerable<QrMenuAyar> ayarlar)
        => ayarlar
            .OrderBy(o => string.IsNullOrWhiteSpace(o.GizliAnahtar))
            .ThenBy(o => o.Modul == UrunModulu.Restoran ? 0 : 1)
            .FirstOrDefault();
}
