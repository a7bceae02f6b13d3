/*
 * Declares a single cancellable asynchronous send that takes a subeId Guid, a tip string and a
 * dictionary of string values.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface ISkAnlikMesajGonderici
{
    Task GonderAsync(Guid subeId, string tip, Dictionary<string,string> degerler, CancellationToken ct);
}
