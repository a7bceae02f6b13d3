/*
 * Immutable positional record of these values; WifiAdi, WifiSifresi, Enlem and Boylam may be null,
 * and the rest may not.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrMenuAyarlariPaketi(
    QrSiparisModu SiparisModu,
    bool WifiPaylasilsin,
    string? WifiAdi,
    string? WifiSifresi,
    double? Enlem,
    double? Boylam,
    int KonumToleransMetre,
    int KonumDogrulukMetre,
    bool PaketSiparisAcik,
    decimal EnAzSepetTutari);
