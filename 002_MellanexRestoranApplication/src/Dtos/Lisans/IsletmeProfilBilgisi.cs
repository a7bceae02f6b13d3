/*
 * Holds one business's profile as an immutable positional record, with its branches carried as a
 * read-only list.
 */
using System;
using System.Collections.Generic;

namespace Mellanex.Restoran.Application.Dtos.Lisans
{
    /// <summary>
    /// The first twelve parameters must be passed in order; the nine after them are optional and
    /// fall back to null, false, zero or default when omitted.
    /// </summary>
    public record IsletmeProfilBilgisi(
        string IsletmeNo,
        string Slug,
        string Unvan,
        string VergiNo,
        string VergiDairesi,
        string Yetkili,
        string Telefon,
        string Eposta,
        string Adres,
        DateTime? BitisTarihi,
        byte ModulMaskesi,
        IReadOnlyList<IsletmeSubeBilgisi> Subeler,
        string? BuKurulumSubeSlug = null,
        bool SubeKurulumuMu = false,
        DateTime? SonSenkronTarihi = default,
        bool CevrimdisiKopyaMi = false,
        string? EtkinlestirmeDurumu = null,
        bool SubeYonetimiIzni = false,
        short SubeSlotu = 0,
        string? MerkezIsletmeNo = null,
        bool AskidaMi = false);
}
