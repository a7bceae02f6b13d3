/*
 * Immutable record of a QR order with its line items; Tutar is passed in, not summed from
 * Kalemler.
 */
using System;
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrSiparisKaydi(
    Guid Id,
    long Sira,
    string Tip,
    string Durum,
    string MasaNo,
    string MusteriAdi,
    string Telefon,
    string Adres,
    string Not,
    decimal Tutar,
    DateTime OlusturmaTarihi,
    IReadOnlyList<QrSiparisKalemi> Kalemler);
