/*
 * Immutable branch details: slug, name, address, phone and an active flag.
 */
namespace Mellanex.Restoran.Application.Dtos.Lisans;

public record IsletmeSubeBilgisi(
    string Slug,
    string Ad,
    string Adres,
    string Telefon,
    bool Aktif);
