/*
 * Positional record with value equality that carries four string fields together as one request.
 */
namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrKayitIstegi(string SubeSlug, string IsletmeAdi, string SubeAdi, string Modul);
