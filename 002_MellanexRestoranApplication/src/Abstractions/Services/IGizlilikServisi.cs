/*
 * Three unwrapped queries, returning a bool, a GizlilikDurumu and footer text, plus AyarlaAsync,
 * which also takes an istemci string and returns a wrapped result.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Application.Dtos.Gizlilik;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IGizlilikServisi
{
    Task<bool> AnonimMiAsync();
    Task<GizlilikDurumu> DurumAsync();
    Task<string> FisAltBilgisiAsync();
    Task<MellanexResultDto<AnonimModRes>> AyarlaAsync(AnonimModReq req, string istemci);
}
