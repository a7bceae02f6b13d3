/*
 * Makes sure an order is linked to an open, non-deleted cash session that has a device. If its
 * current session is missing, closed, deleted or has no device, it moves the order to the active
 * device's open session in the same module. It returns false when no such session can be found.
 */
using Microsoft.Extensions.Configuration;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Domain.Enums;
using Microsoft.EntityFrameworkCore;
using Mellanex.Restoran.Persistence.Contexts;
using System.Text.Json;


namespace Mellanex.Restoran.Persistence.Services;

public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
{


    public async Task<bool> OdemeKasasiniHazirlaAsync(Adisyon adisyon)
    {
        // Reads only the device and module of the order's current session. The result is null when
        // that session is missing, closed or deleted.
        var kasaReferansi = await _context.KasaOturumlari
            .Where(w => w.Id == adisyon.KasaOturumId
                        && w.Durum         == KasaOturumDurum.Acik
                        && !w.RowIsDeleted)
            .Select(s => new { s.CihazId, s.Modul })
            .FirstOrDefaultAsync();

        Guid? cihazId = kasaReferansi?.CihazId;
        // A current open session that already has a device needs no change.
        if (cihazId.HasValue) return true;

        // Otherwise the active device decides which session to use. Without one, no session can be
        // chosen.
        cihazId = await _aktifCihazServisi.CihazIdGetirAsync();
        if (!cihazId.HasValue) return false;

        // With no open current session, the module falls back to Restoran.
        var modul = kasaReferansi?.Modul ?? RaporModulu.Restoran;

        // Looks for an open session with the same module on the active device. The cast to a
        // nullable Guid makes a miss come back as null.
        var hedef = await _context.KasaOturumlari
            .Where(w => w.Durum       == KasaOturumDurum.Acik
                        && !w.RowIsDeleted
                        && w.Modul    == modul
                        && w.CihazId == cihazId)
            .Select(s => (Guid?)s.Id)
            .FirstOrDefaultAsync();

        if (!hedef.HasValue) return false;

        // The method does not save anything. It only sets the new session id on the entity that
        // was passed in.
        adisyon.KasaOturumId = hedef.Value;
        return true;
    }

}
