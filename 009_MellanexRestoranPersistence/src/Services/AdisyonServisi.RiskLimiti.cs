/*
 * Checks whether adding an amount to a Cari's balance, rebuilt from its opening balance and
 * non-deleted movements, would exceed its risk limit.
 */
using System.Net;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;


namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{
    public async Task<bool> RiskLimitiAsilirMiAsync(Cari cari, decimal tutar)
    {
        // A zero or negative limit means no limit, so no query runs.
        if (cari.RiskLimiti <= 0)
            return false;

        var cariHareketleri = await _context.CariHareketleri
            .Where(w => w.CariId == cari.Id && !w.RowIsDeleted)
            .Select(s => new { s.Tur, s.Tutar })
            .ToListAsync();

        // Tahsilat adds and other types subtract: opening 100, Tahsilat 50 and another 30 give
        // 120.
        var guncelBakiye = cari.AcilisBakiyesi
                         + cariHareketleri.Sum(h => h.Tur == CariHareketTuru.Tahsilat ? h.Tutar : -h.Tutar);

        // Strictly greater, so 120 plus 10 against a limit of 130 returns false.
        return (guncelBakiye + tutar) > cari.RiskLimiti;
    }
}
