/*
 * Immutable positional record; its generated equality compares UrunIdleri and Gunler by list
 * reference, not contents, and both dates and both EnAz members may be null.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrMenuKampanyaPaketi(
    Guid Id,
    string Ad,
    string? Aciklama,
    string EtkiTipi,
    decimal EtkiDegeri,
    short AlAdet,
    short OdeAdet,
    DateTime? BaslangicTarihi,
    DateTime? BitisTarihi,
    bool TumUrunlerMi,
    IReadOnlyList<Guid> UrunIdleri,
    IReadOnlyList<int> Gunler,
    string? SaatAraligi,
    decimal? EnAzSepetTutari,
    int? EnAzAdet);
