/*
 * Declares option-template operations. Every member returns a MellanexResultDto, which is typed
 * except for UygulaAsync and SilAsync.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Seçenek şablonlarının CRUD'u ve şablonu ürüne uygulamak.
/// </summary>
public interface ISecenekSablonServisi
{
    Task<MellanexResultDto<IEnumerable<SecenekSablonRes>>> TumunuGetirAsync();
    Task<MellanexResultDto<SecenekSablonDetayRes>> DetayGetirAsync(Guid id);
    /// <summary>
    /// There are two creation paths. OlusturAsync takes SecenekSablonOlusturReq, while
    /// IcerikleOlusturAsync takes SecenekSablonKaydetReq, the same type that GuncelleAsync uses.
    /// </summary>
    Task<MellanexResultDto<SecenekSablonRes>> OlusturAsync(SecenekSablonOlusturReq req);

    Task<MellanexResultDto<SecenekSablonRes>> IcerikleOlusturAsync(SecenekSablonKaydetReq req);
    Task<MellanexResultDto<SecenekSablonRes>> GuncelleAsync(Guid id, SecenekSablonKaydetReq req);

    /// <summary>
    /// Needs both the template id and a SecenekSablonUygulaReq, unlike TumUrunlereUygulaAsync,
    /// which takes only the id.
    /// </summary>
    Task<MellanexResultDto> UygulaAsync(Guid sablonId, SecenekSablonUygulaReq req);

    /// <summary>Şablonu tüm ürünlere uygular; etkilenen ürün sayısını döner.</summary>
    Task<MellanexResultDto<int>> TumUrunlereUygulaAsync(Guid id);
    Task<MellanexResultDto> SilAsync(Guid id);
}
