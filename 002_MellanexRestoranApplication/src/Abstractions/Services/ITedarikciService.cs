/*
 * Supplier service contract: the shared restaurant CRUD operations for suppliers, plus reads of a
 * supplier's supply list and account and recording a payment against that supplier.
 */
using Mellanex.Library.CRUD.Abstractions.Services.Common.Gets;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface ITedarikciService : IRestoranCrudServisi<TedarikciReq, TedarikciRes>,
    ICommonGets<TedarikciRes>
{
    /// <summary>
    /// Unlike the other members, returns the list without a MellanexResultDto wrapper.
    /// </summary>
    Task<TedarikListesiRes> TedarikListesiGetirAsync(Guid tedarikciId,
        CancellationToken cancellationToken = default);

    Task<MellanexResultDto<TedarikciHesapRes>> HesapGetirAsync(Guid tedarikciId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Answers with a single account-movement result, not the whole account.
    /// </summary>
    Task<MellanexResultDto<TedarikciHesapHareketRes>> OdemeEkleAsync(Guid tedarikciId,
        TedarikciOdemeReq req, CancellationToken cancellationToken = default);
}
