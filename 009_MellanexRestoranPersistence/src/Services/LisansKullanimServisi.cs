/*
 * Reports license usage for the license panel. Validity, reason, expiry date, remaining days and
 * modules come from the injected license checker, while quota rows are counted from the database.
 * User and branch counts are compared with the checker's limits, and then a row is added for each
 * quota-limited device type. Every count bypasses EF Core's global query filters, so it includes
 * records those filters would hide.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Abstractions.Lisans;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

/// <summary>Lisans paneli için mevcut kullanımı sayar: sanal kotalar (kullanıcı ve şube) + cihaz türü kotaları.</summary>
public class LisansKullanimServisi : ILisansKullanimServisi
{
    private readonly RestoranDbContext _context;
    private readonly ILisansModulDenetleyici _denetleyici;
    public LisansKullanimServisi(RestoranDbContext context, ILisansModulDenetleyici denetleyici)
    {
        _context = context;
        _denetleyici = denetleyici;
    }
    public async Task<MellanexResultDto<LisansKullanimRes>> KullanimGetirAsync()
    {
        MellanexResultDto<LisansKullanimRes> status = new();
        status.Result = new()
        {
            GecerliMi = _denetleyici.GecerliMi,
            Neden = _denetleyici.GecersizlikNedeni,
            BitisTarihi = _denetleyici.BitisTarihi,
            KalanGun = KalanGun(_denetleyici.BitisTarihi),
            Moduller = _denetleyici.ModulListesi.ToList(),
            Kotalar = await KotalariKurAsync()
        };
        return status;
    }
    private async Task<List<LisansKotaRes>> KotalariKurAsync()
    {
        // With global filters off, the conditions are written out here. A user counts only if
        // active and not deleted, while a branch counts whenever it is not deleted, even if
        // inactive.
        int kullaniciSayisi = await this._context.Personeller.IgnoreQueryFilters().CountAsync(w => w.RowIsActive && !w.RowIsDeleted);
        int subeSayisi = await this._context.Subeler.IgnoreQueryFilters().CountAsync(w => !w.RowIsDeleted);
        List<LisansKotaRes> kotalar = new()
        {
            Kota("Kullanıcı", kullaniciSayisi, this._denetleyici.KullaniciSiniri),
            Kota("Şube", subeSayisi, this._denetleyici.SubeSiniri)
        };
        kotalar.AddRange(await this.CihazTuruKotalariAsync());
        return kotalar;
    }
    /// <summary>Cihazları uygulama türüne göre sayar ve kendi lisans tipiyle karşılaştırır.</summary>
    private async Task<List<LisansKotaRes>> CihazTuruKotalariAsync()
    {
        // One grouped query returns a count per application for non-deleted devices. The loop
        // below looks each type up in this in-memory list rather than querying again.
        var kullanilan = await _context.Cihazlar.IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted)
            .GroupBy(g => g.Uygulama)
            .Select(g => new { Uygulama = g.Key, Adet = g.Count() })
            .ToListAsync();
        List<LisansKotaRes> kotalar = new();
        foreach (CihazUygulamasi uygulama in CihazSabitleri.KotaliUygulamalar)
        {
            int sinir = _denetleyici.CihazTuruSiniri(uygulama);
            // A type-specific limit of zero or less falls back to a general limit: the waiter
            // limit for GarsonMobil, the device limit for any other type.
            if (sinir <= 0) sinir = uygulama == CihazUygulamasi.GarsonMobil
                ? _denetleyici.GarsonSiniri : _denetleyici.CihazSiniri;
            // If the fallback limit is also zero or less, the type gets no row.
            if (sinir <= 0) continue;
            // An application with no devices forms no group, so its count defaults to 0.
            int adet = kullanilan.FirstOrDefault(s => s.Uygulama == uygulama)?.Adet ?? 0;
            kotalar.Add(Kota(CihazSabitleri.TurAdi(uygulama) + " cihazı", adet, sinir));
        }
        return kotalar;
    }
    private static LisansKotaRes Kota(string ad, int kullanilan, int sinir) => new()
    {
        Ad = ad,
        Kullanilan = kullanilan,
        Sinir = sinir
    };
    private static int? KalanGun(DateTime? bitisTarihi)
    {
        if (!bitisTarihi.HasValue) return null;
        // Compares the expiry's date part with today's UTC date. An expiry of tomorrow gives 1,
        // and a past expiry gives a negative value that is clamped to 0.
        int gun = (bitisTarihi.Value.Date - DateTime.UtcNow.Date).Days;
        return gun < 0 ? 0 : gun;
    }
}
