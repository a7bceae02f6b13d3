using System;
using System.Threading.Tasks;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Responses;

namespace Mellanex.Restoran.Application.Abstractions.Services;

/// <summary>
/// Kontör cüzdanı.
/// </summary>
public interface IKontorServisi
{
    /// <summary>Toplam kontör bakiyesi.</summary>
    Task<int> BakiyeAsync();

    /// <summary>Bakiye ≥ miktar mı.</summary>
    Task<bool> YeterliMiAsync(int miktar);

    /// <summary>Tüketim: bakiyeden miktarı düşer.</summary>
    Task DusAsync(int miktar, Guid? belgeId, string aciklama);

    /// <summary>Durum paneli: bakiye + dilimler + son hareketler.</summary>
    Task<MellanexResultDto<KontorCuzdaniRes>> DurumAsync();

    /// <summary>Kontör yükleme.</summary>
    Task<MellanexResultDto<KontorCuzdaniRes>> YukleAsync(int miktar, string aciklama);

    /// <summary>Hareket geçmişi.</summary>
    Task<MellanexResultDto<System.Collections.Generic.IEnumerable<KontorHareketRes>>> HareketlerAsync();
}
