using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.QrMenu;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Operations on orders pulled from the QR-menu server, plus waiter call claims and waiter tokens.
/// </summary>
public interface IQrSiparisServisi
{
    Task<MellanexResultDto<IEnumerable<QrSiparisRes>>> BekleyenleriGetirAsync();

    Task<MellanexResultDto<QrSiparisRes>> GetirAsync(Guid id);

    /// <summary>
    /// Only pending orders can be approved. The optional request replaces the customer's items with
    /// staff-edited ones.
    /// </summary>
    Task<MellanexResultDto<QrSiparisRes>> OnaylaAsync(Guid id, QrSiparisOnayReq? req = null);

    /// <summary>
    /// Requires a non-blank reason, and only pending orders can be rejected.
    /// </summary>
    Task<MellanexResultDto<QrSiparisRes>> ReddetAsync(Guid id, QrSiparisRedReq req);

    /// <summary>
    /// Looks up the table and asks the QR-menu server for a token, using the table branch's
    /// settings.
    /// </summary>
    Task<MellanexResultDto<QrGarsonJetonYaniti>> GarsonJetonuUretAsync(QrGarsonJetonReq req);

    /// Bir garson çağrısını ilk yanıtlayan personele atar ve sonucu döndürür.
    Task<MellanexResultDto<GarsonCagriKarsilamaRes>> GarsonCagrisiKarsilaAsync(string cagriId, string? masaNo);

    /// Ana sunucudaki siparişleri alır. Önceden alınanlar tekrar eklenmez.
    /// Dönüş: bu çağrıyla eklenen sipariş sayısı.
    Task<int> SunucudanCekAsync(CancellationToken iptal);
}
