/*
 * Production order service contract: the shared restaurant CRUD operations plus one completion
 * action.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Abstractions.Services.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IUretimEmriServisi : IRestoranCrudServisi<UretimEmriReq, UretimEmriRes>
{
    /// <summary>
    /// Takes only the id and returns the order's response DTO.
    /// </summary>
    Task<MellanexResultDto<UretimEmriRes>> TamamlaAsync(Guid id);
}
