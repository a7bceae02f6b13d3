/*
 * Declares the counting-session lifecycle keyed by sayimId: start, entries, repeat counts,
 * finishing, sending missing items, report, close and cancel. Most calls return the session as
 * SayimOturumuRes, but RaporAsync and KapatAsync return SayimRaporuRes instead.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Çoklu personel sayımı oturumu.
/// </summary>
public interface IStokSayimOturumServisi
{
    /// <summary>Üzerinde çalışılan açık oturum, yoksa null.</summary>
    Task<MellanexResultDto<SayimOturumuRes?>> AcikGetirAsync();

    /// <summary>
    /// Listing returns SayimOturumOzetiRes items, which is a different type from the
    /// SayimOturumuRes that GetirAsync returns.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<SayimOturumOzetiRes>>> ListeleAsync();

    Task<MellanexResultDto<SayimOturumuRes>> GetirAsync(Guid sayimId);

    /// <summary>
    /// TekrarSaydirAsync and EksikleriGonderAsync both take SayimEksikReq.
    /// </summary>
    Task<MellanexResultDto<SayimOturumuRes>> TekrarSaydirAsync(Guid sayimId, SayimEksikReq req);

    Task<MellanexResultDto<SayimOturumuRes>> BaslatAsync(SayimBaslatReq req);
    Task<MellanexResultDto<SayimOturumuRes>> GirisAsync(Guid sayimId, SayimGirisReq req);
    Task<MellanexResultDto<SayimRaporuRes>> RaporAsync(Guid sayimId);
    Task<MellanexResultDto<SayimRaporuRes>> KapatAsync(Guid sayimId);
    Task<MellanexResultDto<SayimOturumuRes>> IptalEtAsync(Guid sayimId);

    Task<MellanexResultDto<SayimOturumuRes>> BitirAsync(Guid sayimId);

    Task<MellanexResultDto<SayimOturumuRes>> EksikleriGonderAsync(Guid sayimId, SayimEksikReq req);
}
