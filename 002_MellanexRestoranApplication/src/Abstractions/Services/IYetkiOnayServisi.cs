/*
 * Permission approval contract: issuing an approval, generating a manager code, and consuming an
 * approval token against a permission code.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IYetkiOnayServisi
{
    Task<MellanexResultDto<YetkiOnayRes>> OnayUretAsync(YetkiOnayReq istek);

    Task<MellanexResultDto<YoneticiKoduRes>> YoneticiKoduUretAsync();

    /// <summary>
    /// Returns a nullable Guid, so callers must handle null.
    /// </summary>
    Task<Guid?> OnayiKullanAsync(string jeton, string yetkiKodu);
}
