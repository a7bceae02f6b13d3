/*
 * Reads, saves and soft-deletes key and value system settings. Both read paths share one query
 * that drops deleted rows and returns only key and value. Saving ends by returning the full list.
 */
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Constants;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public class SistemAyarServisi : ISistemAyarServisi
{
    private readonly RestoranDbContext _context;

    public SistemAyarServisi(RestoranDbContext context)
    {
        _context = context;
    }

    public Task<MellanexResultDto<IEnumerable<SistemAyarRes>>> TumunuGetirAsync()
        => GetirAsync(_context.SistemAyarlari);

    /// <summary>
    /// Public callers get only the keys listed in HerkeseAcikAnahtarlar.
    /// </summary>
    public Task<MellanexResultDto<IEnumerable<SistemAyarRes>>> HerkeseAcikGetirAsync()
        => GetirAsync(_context.SistemAyarlari.Where(a =>
            SistemAyarSabitleri.HerkeseAcikAnahtarlar.Contains(a.Anahtar)));

    private static async Task<MellanexResultDto<IEnumerable<SistemAyarRes>>> GetirAsync(
        IQueryable<SistemAyar> kaynak)
    {
        var dto = new MellanexResultDto<IEnumerable<SistemAyarRes>>();
        var kayitlar = await kaynak
            .Where(a => !a.RowIsDeleted)
            .Select(a => new SistemAyarRes { Anahtar = a.Anahtar, Deger = a.Deger })
            .ToListAsync();
        dto.Result = kayitlar;
        return dto;
    }

    public async Task<MellanexResultDto<IEnumerable<SistemAyarRes>>> KaydetAsync(SistemAyarGuncelleReq req)
    {
        var mevcutlar = await _context.SistemAyarlari.Where(a => !a.RowIsDeleted).ToListAsync();

        foreach (var kalem in req.Ayarlar)
        {
            // Items with empty or blank keys are skipped without an error rather than rejected.
            if (string.IsNullOrWhiteSpace(kalem.Anahtar))
            {
                continue;
            }

            //"gizlilik." önekli anahtarlar bu uçtan kaydedilmez
            if (kalem.Anahtar.Trim().StartsWith("gizlilik.", StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            // The key is matched in memory against the rows loaded once above. The comparison is
            // therefore ordinal and case-sensitive on the key exactly as sent.
            var mevcut = mevcutlar.FirstOrDefault(m => m.Anahtar == kalem.Anahtar);
            if (mevcut == null)
            {
                // New settings are stored with a trimmed key, while existing ones only have their
                // value replaced.
                _context.SistemAyarlari.Add(new SistemAyar
                {
                    Anahtar = kalem.Anahtar.Trim(),
                    Deger = kalem.Deger
                });
            }
            else
            {
                mevcut.Deger = kalem.Deger;
            }
        }

        // One save covers every insert and update, and the response is then read again from the
        // database.
        await _context.SaveChangesAsync();
        return await TumunuGetirAsync();
    }

    public async Task<MellanexResultDto> SilAsync(string anahtar)
    {
        // Deletion is soft: the row stays with RowIsDeleted set. A missing or already deleted key
        // still returns an empty success result.
        var kayit = await _context.SistemAyarlari.FirstOrDefaultAsync(a => a.Anahtar == anahtar && !a.RowIsDeleted);
        if (kayit != null)
        {
            kayit.RowIsDeleted = true;
            await _context.SaveChangesAsync();
        }
        return new MellanexResultDto();
    }
}
