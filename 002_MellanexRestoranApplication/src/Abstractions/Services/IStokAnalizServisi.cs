/*
 * Declares stock analysis queries. Analysis and order suggestions share StokAnalizSorgusu, batches
 * are listed per stock item Guid, and barcode lookup returns a StokKalemRes from Dtos.Responses.
 */
using System.Collections.Generic;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Stok;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IStokAnalizServisi
{
    Task<MellanexResultDto<StokAnalizRes>> AnalizAsync(StokAnalizSorgusu sorgu);
    Task<MellanexResultDto<List<SiparisOnerisiRes>>> SiparisOnerisiAsync(StokAnalizSorgusu sorgu);
    Task<MellanexResultDto<List<StokPartiRes>>> PartilerAsync(Guid stokKalemId);
    Task<MellanexResultDto<Dtos.Responses.StokKalemRes>> BarkodlaBulAsync(string barkod);
}
