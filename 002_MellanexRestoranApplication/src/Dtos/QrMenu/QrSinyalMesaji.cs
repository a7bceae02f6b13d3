/*
 * Immutable message record with a long sequence number, type, source identifiers and timestamp.
 */
using System;

namespace Mellanex.Restoran.Application.Dtos.QrMenu;

public record QrSinyalMesaji(
    long Sira,
    string Tip,
    string IsletmeSlug,
    string SubeSlug,
    string KaynakId,
    DateTime Tarih
);
