/*
 * A separate interface over IRestoranCrudServisi for PazarYeriAyarReq and PazarYeriAyarRes,
 * contributing no members of its own.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;
using Mellanex.Restoran.Application.Abstractions.Services.Common;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IPazarYeriAyarService : IRestoranCrudServisi<PazarYeriAyarReq, PazarYeriAyarRes>
{
}
