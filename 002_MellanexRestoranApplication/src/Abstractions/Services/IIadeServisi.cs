/*
 * FisGetirAsync looks up by a string fisKodu and IadeAlAsync takes a request; both results are
 * wrapped in MellanexResultDto.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IIadeServisi
{
    Task<MellanexResultDto<IadeEdilebilirFisRes>> FisGetirAsync(string fisKodu);
    Task<MellanexResultDto<IadeSonucRes>> IadeAlAsync(IadeReq req);
}
