/*
 * Carries nullable SubeSlug, IsletmeAdi, SubeAdi and Modul, plus a Yenile flag that starts false;
 * a null Modul means none was given.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class QrMenuKayitReq
{
    public string? SubeSlug { get; set; }
    public string? IsletmeAdi { get; set; }
    public string? SubeAdi { get; set; }
    public bool Yenile { get; set; }

    /// <summary>Hangi modül adına kayıt olunuyorsa.</summary>
    public UrunModulu? Modul { get; set; }
}
