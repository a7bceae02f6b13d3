using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Mellanex.Library.CRUD.Services.Common;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Entities;
using Mellanex.Restoran.Persistence.Contexts;

namespace Mellanex.Restoran.Persistence.Services
{
    public partial class AdisyonServisi : MellanexService<RestoranDbContext, Adisyon, AdisyonAcReq, AdisyonRes>, IAdisyonServisi
    {
        /// <summary>
        /// Builds an untracked query of a bill's non-deleted payments, oldest first, so callers see
        /// them in the order they were taken. Nothing runs until the caller enumerates it.
        /// </summary>
        private IQueryable<OdemeRes> OdemeSorgusu(Guid adisyonId)
        {
            // Payment type and staff fields come from navigations inside the projection, so EF
            // Core translates them as joins and no Include is needed.
            return _context.Odemeler
                .Where(w => w.AdisyonId == adisyonId && !w.RowIsDeleted)
                .OrderBy(o => o.RowCreatedDate)
                .Select(entity => new OdemeRes
                {
                    Id = entity.Id,
                    AdisyonId = entity.AdisyonId,
                    OdemeTipiId = entity.OdemeTipiId,
                    OdemeTipiAdi = entity.OdemeTipi.Ad,
                    NakitMi = entity.OdemeTipi.NakitMi,
                    CariMi = entity.OdemeTipi.CariMi,
                    Aciklama = entity.Aciklama,
                    AlanPersonelId = entity.AlanPersonelId,
                    AlanPersonelAdi = entity.AlanPersonel.Ad + " " + entity.AlanPersonel.Soyad,
                    Tutar = entity.Tutar,
                    OdenenTutar = entity.OdenenTutar,
                    ParaUstu = entity.ParaUstu,
                    OdemeTarihi = entity.RowCreatedDate,
                });
        }
        private async Task<MellanexResultDto<AdisyonKalemRes>> KalemGetirAsync(Guid kalemId)
        {
            MellanexResultDto<AdisyonKalemRes> res = new MellanexResultDto<AdisyonKalemRes>();
            // Filters only by id, not by RowIsDeleted, so a deleted line is still returned here.
            res.Result = await _context.AdisyonKalemleri
                .Where(w => w.Id == kalemId)
                .Select(KalemProjeksiyonu())
                .FirstOrDefaultAsync();
            // A missing line leaves Result null and marks the result NotFound instead of throwing.
            if (res.Result == null)
                res.Set(HttpStatusCode.NotFound, "Adisyon kalemi bulunamadı.");
            return res;
        }
        private async Task<MellanexResultDto<OdemeRes>> OdemeGetirAsync(Guid odemeId)
        {
            MellanexResultDto<OdemeRes> res = new MellanexResultDto<OdemeRes>();
            // Like KalemGetirAsync, a deleted payment is still found by id.
            res.Result = await _context.Odemeler
                .Where(w => w.Id == odemeId)
                .Select(OdemeProjeksiyonu())
                .FirstOrDefaultAsync();
            if (res.Result == null)
                res.Set(HttpStatusCode.NotFound, "Kayıt bulunamadı.");
            return res;
        }
    }
}
