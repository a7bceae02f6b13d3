/*
 * Opens a cash-register session for the current staff member and device, refusing when there is no
 * staff identity, when the device cannot open a register, or when a session in the same mode is
 * already open for that device. The name and region come from the request, falling back to the
 * device record. The new session is added, CihazsizKasayiDevralAsync runs for device-bound
 * sessions before the single CommitAsync, and an event is then published before the saved record
 * is read back.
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

/// <summary>
/// Kasa/POS açılış-kapanış oturum servisi. Oturumun kimin adına ve Kasiyer/Adisyon modunda
/// (<see cref="KasaOturumAcReq.Modul"/>; varsayılan Kasiyer) açıldığını taşır (<see cref="AcAsync"/>);
/// kasa yalnız kasa açabilen cihazlarda açılır.
/// Cihaz başına aynı modda en fazla bir açık oturum vardır.
/// </summary>
public partial class KasaOturumServisi : MellanexService<RestoranDbContext, KasaOturum, KasaOturumAcReq, KasaOturumRes>, IKasaOturumServisi
{
    /// <summary>Kasa açar; oturum açmayı talep eden personel ve cihaz kendi oturumundan (Kimlik) gelir.</summary>
    public async Task<MellanexResultDto<KasaOturumRes>> AcAsync(KasaOturumAcReq req)
    {
        var result = new MellanexResultDto<KasaOturumRes>();

        // Staff id comes from the active staff service, not the request; null yields 403.
        Guid? personelId = await _aktifPersonelServisi.IdGetirAsync();
        if (personelId is null)
            return result.Set(HttpStatusCode.Forbidden, "Personel bulunamadı.");

        var modul = req.Modul;
        // A null device skips the capability check, and the duplicate check then matches only
        // sessions with a null CihazId.
        Guid? cihazId = await _aktifCihazServisi.CihazIdGetirAsync();

        // Kasa yalnız kasa açabilen cihazlarda açılır.
        if (cihazId is not null && !await CihazKasaAcabilirMiAsync(cihazId.Value))
            return result.Set(HttpStatusCode.Forbidden, "Bu cihaz kasa açamaz. Kasa yalnız POS (adisyon) ve hızlı satış cihazlarında açılır; diğer cihazlar açık kasaya bağlanır.");

        // Bu cihaz/mod için zaten açık oturum var mı?
        var acikVar = cihazId.HasValue
            ? await Table.IgnoreQueryFilters().AnyAsync(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.Modul == modul && w.CihazId == cihazId)
            : await Table.AnyAsync(w => w.Durum == KasaOturumDurum.Acik && !w.RowIsDeleted && w.Modul == modul && w.CihazId == null);
        // The device branch bypasses query filters, so RowIsDeleted is tested explicitly; the
        // deviceless branch keeps the filters.
        if (acikVar)
            return result.Set(HttpStatusCode.Conflict, "Zaten açık bir kasa oturumu var.");

        // Deleted or missing devices give null, leaving name, region and BolgeSalonId to the
        // request or null.
        var cihaz = cihazId.HasValue
            ? await _context.Cihazlar.IgnoreQueryFilters().Where(w => w.Id == cihazId && !w.RowIsDeleted)
                .Select(s => new { s.KasaAdi, s.BolgeSalonId, BolgeAdi = s.BolgeSalon == null ? null : s.BolgeSalon.Ad }).FirstOrDefaultAsync()
            : null;

        // Non-blank request values win and are trimmed: "  Bar " becomes "Bar", while a blank Ad
        // falls back to the device's KasaAdi.
        var ad = !string.IsNullOrWhiteSpace(req.Ad) ? req.Ad.Trim() : cihaz?.KasaAdi;
        var bolge = !string.IsNullOrWhiteSpace(req.Bolge) ? req.Bolge.Trim() : cihaz?.BolgeAdi;

        // Blank results are stored as null; BolgeSalonId always comes from the device, even when
        // the request overrides the region name.
        var entity = new KasaOturum
        {
            AcanPersonelId = personelId.Value,
            CihazId = cihazId,
            Modul = modul,
            Ad = string.IsNullOrWhiteSpace(ad) ? null : ad,
            Bolge = string.IsNullOrWhiteSpace(bolge) ? null : bolge,
            BolgeSalonId = cihaz?.BolgeSalonId,
            Durum = KasaOturumDurum.Acik,
            AcilisTutari = req.AcilisTutari,
            AcilisTarihi = DateTime.UtcNow
        };

        await Table.AddAsync(entity);

        // Runs before CommitAsync so its changes are saved together with the new session.
        if (cihazId is not null)
            await CihazsizKasayiDevralAsync(entity, personelId.Value);
        await CommitAsync();

        // Kasa açıldı olayını yayınla.
        await _olayYayinServisi.YayinlaAsync(
            Mellanex.Restoran.Domain.Enums.OlayKanal.Kasa,
            nameof(KasaOturum),
            entity.Id,
            "KasaOturumuAcildi",
            new { Id = entity.Id, entity.AcilisTutari, entity.AcilisTarihi });

        // The event goes out only after the commit succeeds; the response is re-read through
        // GetByIdAsync.
        return await GetByIdAsync(entity.Id);
    }
}
