/*
 * Courier operations: listing couriers and updating a courier's status or location, listing
 * deliveries and moving one through assigned, on the way, delivered, failed or cancelled, and
 * reading or saving courier settings. All of these return their result wrapped in
 * MellanexResultDto. The two internal creation calls at the end instead return a nullable Guid and
 * take a cancellation token that defaults to none.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>Kurye operasyonları: teslimat atama/teslim + durum/konum + ayarlar.</summary>
public interface IKuryeServisi
{
    /// <summary>Tüm kuryeler.</summary>
    Task<MellanexResultDto<IEnumerable<KuryeRes>>> KuryeleriGetirAsync();
    /// <summary>
    /// Both courier updates are keyed by kuryeId plus a request body and return a KuryeRes, while
    /// the delivery calls below are keyed by teslimatId.
    /// </summary>
    Task<MellanexResultDto<KuryeRes>> DurumDegistirAsync(Guid kuryeId, KuryeDurumReq req);
    Task<MellanexResultDto<KuryeRes>> KonumBildirAsync(Guid kuryeId, KuryeKonumReq req);

    /// <summary>
    /// All three arguments are nullable, so a caller can pass any combination of them as null.
    /// </summary>
    Task<MellanexResultDto<IEnumerable<TeslimatRes>>> TeslimatlariGetirAsync(TeslimatDurumu? durum, Guid? kuryeId, Guid? adisyonId);

    /// <summary>Teslimata kurye ata.</summary>
    Task<MellanexResultDto<TeslimatRes>> AtaAsync(Guid teslimatId, TeslimatAtamaReq req);

    /// <summary>Kurye yola çıktı.</summary>
    Task<MellanexResultDto<TeslimatRes>> YolaCiktiAsync(Guid teslimatId);

    /// <summary>Teslim edildi.</summary>
    Task<MellanexResultDto<TeslimatRes>> TeslimEttiAsync(Guid teslimatId, TeslimatTeslimReq req);
    /// <summary>
    /// Failure and cancellation take the same TeslimatBasarisizReq request type.
    /// </summary>
    Task<MellanexResultDto<TeslimatRes>> BasarisizAsync(Guid teslimatId, TeslimatBasarisizReq req);
    Task<MellanexResultDto<TeslimatRes>> IptalAsync(Guid teslimatId, TeslimatBasarisizReq req);

    /// <summary>
    /// Settings take no id; reading and saving both return a KuryeAyarRes.
    /// </summary>
    Task<MellanexResultDto<KuryeAyarRes>> AyarlariGetirAsync();
    Task<MellanexResultDto<KuryeAyarRes>> AyarlariKaydetAsync(KuryeAyarReq req);

    /// <summary>Adisyondan teslimat oluşturma (iç çağrı).</summary>
    Task<Guid?> AdisyondanTeslimatOlusturAsync(Guid adisyonId, System.Threading.CancellationToken iptalJetonu = default);

    /// <summary>Pazar yeri siparişinden teslimat oluşturma (iç çağrı).</summary>
    Task<Guid?> PazarYeriSiparisindenTeslimatOlusturAsync(Guid siparisId, System.Threading.CancellationToken iptalJetonu = default);
}
