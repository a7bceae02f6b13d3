/*
 * Builds a live summary for the currently selected cash register by loading its most recently
 * opened active session and the register itself, then reading that session's payments and refunds
 * into memory and totalling them. Every failure path returns the result without Data after passing
 * a message to HataDondur, so callers must check for data before using it. All sums and groupings
 * are computed in memory from the two loaded lists.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.CRUD.Abstractions.Services.Common;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Library.Localization;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services;

public partial class KasaOturumServisi : MellanexService<RestoranDbContext, KasaOturum, KasaOturumAcReq, KasaOturumRes>, IKasaOturumServisi
{
    public async Task<MellanexResultDto<KasaAnlikOzetRes>> GetakAnlikOzetGetir()
    {
        var status = new MellanexResultDto<KasaAnlikOzetRes>();

        // KasaId is set outside this method; an empty Guid means no register is selected, so
        // nothing is queried.
        if (KasaId == Guid.Empty)
        {
            HataDondur(status, "Önce bir kasa aktif olmalıdır.");
            return status;
        }

        // If several active sessions exist, ordering by opening date makes FirstOrDefault pick the
        // newest one.
        var oturumQuery = _context.KasaOturumlari
            .AsNoTracking()
            .Where(w => w.KasaId == KasaId && w.DurumKodu == DurumKodu.Aktif && !w.RowIsDeleted)
            .OrderByDescending(o => o.AcilisTarihi);

        var kasaQuery = _context.Kasalar
            .AsNoTracking()
            .Where(w => w.Id == KasaId && !w.RowIsDeleted);

        var oturum = await oturumQuery.FirstOrDefaultAsync();
        var kasa = await kasaQuery.FirstOrDefaultAsync();

        if (oturum is null)
        {
            HataDondur(status, "Aktif açık kasa oturumu bulunamadı.");
            return status;
        }

        if (kasa is null)
        {
            HataDondur(status, "Kasa bulunamadı.");
            return status;
        }

        // Payments and refunds share one table and are split by IadeMi, so each row lands in
        // exactly one of the two lists.
        var odemeler = await _context.Odemeler
            .AsNoTracking()
            .Where(w => w.KasaOturumId == oturum!.Id && !w.RowIsDeleted && !w.IadeMi)
            .ToListAsync();

        var iadeler = await _context.Odemeler
            .AsNoTracking()
            .Where(w => w.KasaOturumId == oturum!.Id && !w.RowIsDeleted && w.IadeMi)
            .ToListAsync();

        var toplamCiro = odemeler.Sum(s => s.Tutar);
        var toplamIade = iadeler.Sum(s => s.Tutar);
        // Payments with YontemKodu 1 feed nakitTahsilat and every other code feeds kartTahsilat,
        // so the two always add up to toplamCiro.
        var nakitTahsilat = odemeler.Where(w => w.YontemKodu == 1).Sum(s => s.Tutar);
        var kartTahsilat = odemeler.Where(w => w.YontemKodu != 1).Sum(s => s.Tutar);

        // GuncelBakiye adds only the YontemKodu 1 total to the opening balance but subtracts all
        // refunds: opening 500, YontemKodu 1 payments 300, other payments 200, refunds 50 gives
        // 750, while NetCiro is 500 - 50 = 450.
        var res = new KasaAnlikOzetRes
        {
            KasaId = kasa!.Id,
            KasaAdi = kasa.Ad,
            OturumId = oturum!.Id,
            OturumDurumu = oturum.DurumKodu,
            AcilisBakiyesi = oturum.Balance,
            ToplamTahsilat = toplamCiro,
            ToplamIade = toplamIade,
            NetCiro = toplamCiro - toplamIade,
            NakitTahsilat = nakitTahsilat,
            KartTahsilat = kartTahsilat,
            TahsilatAdedi = odemeler.Count,
            IadeAdedi = iadeler.Count,
            GuncelBakiye = oturum.Balance + nakitTahsilat - toplamIade,
            TahsilatOzeti = odemeler.GroupBy(g => g.YontemKodu)
                .ToDictionary(k => k.Key, v => v.Sum(s => s.Tutar)),
            IadeOzeti = iadeler.GroupBy(g => g.YontemKodu)
                .ToDictionary(k => k.Key, v => v.Sum(s => s.Tutar))
        };

        status.Data = res;
        return status;
    }
}
