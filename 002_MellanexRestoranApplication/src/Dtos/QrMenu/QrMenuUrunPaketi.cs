/*
 * Immutable value record bundling one product's price, image hashes, allergen list and nested
 * option groups.
 */
using System;
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Dtos.QrMenu;

/// <summary>
/// Only SatisBirimi has a default, so callers may omit it and it becomes null.
/// </summary>
public record QrMenuUrunPaketi(
    Guid Id,
    string Ad,
    string Aciklama,
    decimal Fiyat,
    bool FiyatGizli,
    short Sira,
    string KartGorselHash,
    string BuyukGorselHash,
    short HazirlikSuresiDk,
    int? Kalori,
    IReadOnlyList<string> Alerjenler,
    IReadOnlyList<QrMenuSecenekGrubu> SecenekGruplari,
    string Barkod,
    string Kod,
    string? SatisBirimi = null
);
