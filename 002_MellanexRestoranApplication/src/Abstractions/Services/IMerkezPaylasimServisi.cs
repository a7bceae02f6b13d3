using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Paylasim;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Merkez paylaşım servisi: istekler, onay/ret, paket üretimi, şablonlar ve şema/kayıt sorguları.
/// </summary>
public interface IMerkezPaylasimServisi
{
    /// <summary>Şube lisansıyla gelen paylaşım isteğini alır.</summary>
    Task<MellanexResultDto<PaylasimIstekRes>> IstekAlAsync(string subeLisansi, PaylasimIstekReq req);

    /// <summary>İstek listesi; durum süzgeci opsiyonel.</summary>
    Task<MellanexResultDto<List<PaylasimIstekSatiri>>> IstekleriGetirAsync(PaylasimDurumu? durum);

    /// <summary>İsteği onayla.</summary>
    Task<MellanexResultDto> OnaylaAsync(Guid istekId);

    /// <summary>İsteği reddet.</summary>
    Task<MellanexResultDto> ReddetAsync(Guid istekId, string? neden);

    /// <summary>İsteğin durumu.</summary>
    Task<MellanexResultDto<PaylasimDurumRes>> DurumGetirAsync(Guid istekId);

    /// <summary>Token ile paylaşım paketini getirir.</summary>
    Task<MellanexResultDto<MenuPaylasimPaketi>> PaketGetirAsync(string token);

    /// <summary>Şablon özetleri.</summary>
    Task<MellanexResultDto<List<SablonOzeti>>> SablonlariGetirAsync();

    /// <summary>Şablon tanımlarının tam listesi.</summary>
    Task<MellanexResultDto<List<PaylasimSablonuRes>>> SablonTanimlariAsync();

    /// <summary>
    /// Saves a template; a null id creates a new one, while a given id targets an existing
    /// template.
    /// </summary>
    Task<MellanexResultDto<PaylasimSablonuRes>> SablonKaydetAsync(Guid? id, PaylasimSablonuReq req);

    /// <summary>
    /// Deletes the template with the given id; the result reports success or failure without data.
    /// </summary>
    Task<MellanexResultDto> SablonSilAsync(Guid id);

    /// <summary>Paylaşılabilir tablo şemaları.</summary>
    Task<MellanexResultDto<List<PaylasimTabloSemasi>>> SemaGetirAsync();

    /// <summary>Verilen tablonun kayıtları.</summary>
    Task<MellanexResultDto<List<PaylasimKayitRes>>> KayitlariGetirAsync(PaylasimTablosu tablo);
}
