/*
 * Looks up cash-register session data in two ways. The first helper removes the kitchen display
 * queue entries that are still active for one session's order items. The second helper finds the
 * open session for a report module, matched to the current device when a device id is available.
 */
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Persistence.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Mellanex.Restoran.Persistence.Services
{
    public partial class KasaOturumServisi : MellanexService<RestoranDbContext, KasaOturum, KasaOturumAcReq, KasaOturumRes>, IKasaOturumServisi
    {
        private async Task AktifKdsKayitlariniTemizleAsync(Guid kasaOturumId)
        {
            // Walks from queue entry to order item to order, keeping only non-deleted entries
            // whose status is in AktifKdsDurumlari and whose order belongs to the given session;
            // the result is the list of item ids.
            List<Guid> kalemIdleri = await _context.KdsKuyruklari
                .Where(w => AktifKdsDurumlari.Contains(w.Durum) && !w.RowIsDeleted)
                .Join(_context.AdisyonKalemleri, kuyruk => kuyruk.AdisyonKalemId, kalem => kalem.Id, (kuyruk, kalem) => kalem)
                .Join(_context.Adisyonlar, kalem => kalem.AdisyonId, adisyon => adisyon.Id, (kalem, adisyon) => new { kalem.Id, adisyon.KasaOturumId })
                .Where(w => w.KasaOturumId == kasaOturumId)
                .Select(s => s.Id)
                .ToListAsync();

            // Each id is awaited one after another, so the removals run in sequence.
            foreach (Guid kalemId in kalemIdleri)
                await _kdsServisi.KuyruktanCikarAsync(kalemId);
        }
        public async Task<MellanexResultDto<KasaOturumRes>> AktifOturumGetirAsync(RaporModulu modul)
        {
            Guid? cihazId = await _aktifCihazServisi.CihazIdGetirAsync();
            // With no device id, only sessions that have no CihazId qualify.
            if (!cihazId.HasValue)
                return await GetFirstAsync(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.Modul == modul && w.CihazId == null);

            // IgnoreQueryFilters bypasses the context's global filters, so the explicit
            // RowIsDeleted check is what excludes deleted rows here. Result is null when no open
            // session matches.
            return new()
            {
                Result = await Table.IgnoreQueryFilters().Where(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.Modul == modul && w.CihazId == cihazId).Select(ToDto()).FirstOrDefaultAsync()
            };
        }
    }
}
