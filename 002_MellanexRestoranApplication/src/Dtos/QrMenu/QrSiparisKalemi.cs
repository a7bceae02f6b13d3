/*
 * Immutable record for one order line whose SatirToplam is stored as given, not computed here.
 */
using System;
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrSiparisKalemi(
    Guid UrunId,
    string UrunAdi,
    int Miktar,
    decimal BirimFiyat,
    decimal SecenekEkFiyat,
    decimal SatirToplam,
    IReadOnlyList<QrSiparisSecenegi> Secenekler,
    string Not);
