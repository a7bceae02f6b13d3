/*
 * Finds which of a set of remembered user names belong to active, undeleted staff who have a
 * session recorded on the requesting device. Input names are cleaned and capped first. Then three
 * queries are composed: ids of devices matching the device identity, ids of staff with sessions on
 * those devices, and staff filtered by both. Only the last one is executed, with the first two
 * embedded as subqueries.
 */
namespace Mellanex.Restoran.Persistence.Services;

using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Persistence.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Verilen kullanıcı adlarından, bu cihazda daha önce oturum açmış aktif personelleri döner.
/// </summary>
public class HatirlananKullaniciServisi : IHatirlananKullaniciServisi
{
    readonly RestoranDbContext _context;

    public HatirlananKullaniciServisi(RestoranDbContext context) => _context = context;

    public async Task<List<HatirlananKullaniciRes>> AktifleriGetirAsync(HatirlananKullaniciReq req)
    {
        // For example, [" Ali ", "ali", " "] becomes ["ali"]. At most 20 distinct names are kept,
        // counted after deduplication.
        var adlar = (req.KullaniciAdlari ?? new List<string>())
            .Where(w => !string.IsNullOrWhiteSpace(w))
            .Select(s => s.Trim().ToLowerInvariant())
            .Distinct()
            .Take(20)
            .ToList();

        // An empty name list or a blank device identity returns an empty list without touching the
        // database.
        if (adlar.Count == 0 || string.IsNullOrWhiteSpace(req.CihazKimligi))
            return new List<HatirlananKullaniciRes>();

        // Global query filters are bypassed, so soft deletion is checked by hand here and again on
        // Personeller.
        var cihazlar = _context.Cihazlar.IgnoreQueryFilters()
            .Where(w => w.CihazKimligi == req.CihazKimligi && !w.RowIsDeleted)
            .Select(s => s.Id);
        var oturumlu = _context.PersonelOturumlari.IgnoreQueryFilters()
            .Where(w => cihazlar.Contains(w.CihazId))
            .Select(s => s.PersonelId);

        return await _context.Personeller.IgnoreQueryFilters()
            .Where(w => !w.RowIsDeleted
                && w.RowIsActive
                && adlar.Contains(w.KullaniciAdi.ToLower())
                && oturumlu.Contains(w.Id))
            .OrderBy(o => o.Ad)
            .ThenBy(o => o.Soyad)
            .Select(s => new HatirlananKullaniciRes
            {
                KullaniciAdi = s.KullaniciAdi,
                Ad = s.Ad,
                Soyad = s.Soyad
            })
            .ToListAsync();
    }
}
