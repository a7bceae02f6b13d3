/*
 * Declares QR order operations keyed by Guid, together with waiter token issuing, waiter call
 * handling and a cancellable server pull.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IQrSiparisServisi
{
    Task<MellanexResultDto<IEnumerable<QrSiparisRes>>> BekleyenleriGetirAsync();
    Task<MellanexResultDto<QrSiparisRes>> GetirAsync(Guid id);
    /// <summary>
    /// The approval request is optional and defaults to null, whereas ReddetAsync requires its
    /// request.
    /// </summary>
    Task<MellanexResultDto<QrSiparisRes>> OnaylaAsync(Guid id, QrSiparisOnayReq? req = null);
    Task<MellanexResultDto<QrSiparisRes>> ReddetAsync(Guid id, QrSiparisRedReq req);
    Task<MellanexResultDto<QrGarsonJetonYaniti>> GarsonJetonuUretAsync(QrGarsonJetonReq req);
    Task<MellanexResultDto<GarsonCagriKarsilamaRes>> GarsonCagrisiKarsilaAsync(string cagriId, string? masaNo);
    /// <summary>
    /// Takes a CancellationToken and returns a plain int rather than a MellanexResultDto.
    /// </summary>
    Task<int> SunucudanCekAsync(CancellationToken iptal);
}
