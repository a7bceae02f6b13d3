/*
 * Preferences are read per CihazUygulamasi and saved whole, while KisiselKategori entries have
 * their own add, update, delete and product-list calls keyed by id.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IArayuzTercihiServisi
{
    Task<MellanexResultDto<ArayuzTercihiRes>> GetirAsync(CihazUygulamasi uygulama);
    Task<MellanexResultDto<ArayuzTercihiRes>> KaydetAsync(ArayuzTercihiReq istek);
    Task<MellanexResultDto<KisiselKategoriRes>> KategoriEkleAsync(KisiselKategoriReq istek);
    Task<MellanexResultDto<KisiselKategoriRes>> KategoriGuncelleAsync(Guid id, KisiselKategoriReq istek);
    Task<MellanexResultDto> KategoriSilAsync(Guid id);
    /// <summary>
    /// Takes a list request and returns a KisiselKategoriRes for that category.
    /// </summary>
    Task<MellanexResultDto<KisiselKategoriRes>> KategoriUrunleriniAyarlaAsync(Guid id, KisiselKategoriUrunListesiReq istek);
}
