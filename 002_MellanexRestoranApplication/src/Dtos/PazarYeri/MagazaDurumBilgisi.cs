/*
 * Immutable record holding a status enum, nullable date, status string and flag.
 */
using System;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.PazarYeri;

public record MagazaDurumBilgisi(
    MagazaDurumu Durum,
    DateTime? AcilisTarihi,
    string PlatformDurumu,
    bool OnayBekliyorMu);
