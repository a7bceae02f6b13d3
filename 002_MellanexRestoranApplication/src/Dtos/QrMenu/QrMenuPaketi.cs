/*
 * Positional record that bundles scalar settings with read-only lists of masa, kategori and
 * kampanya records into one value.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

/// <summary>
/// MarkaGizli is optional and defaults to false when omitted.
/// </summary>
public record QrMenuPaketi(
    string IsletmeAdi,
    string SubeAdi,
    bool FiyatlariGoster,
    string ParaBirimi,
    QrMenuTemasi Tema,
    string LogoHash,
    string CalismaSaatleri,
    QrMenuAyarlariPaketi Ayarlar,
    IReadOnlyList<QrMenuMasaPaketi> Masalar,
    IReadOnlyList<QrMenuKategoriPaketi> Kategoriler,
    IReadOnlyList<QrMenuKampanyaPaketi> Kampanyalar,
    bool MarkaGizli = false);
