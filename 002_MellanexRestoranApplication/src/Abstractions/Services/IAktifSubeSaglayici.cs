/*
 * AktifSubeId is read synchronously and set through synchronous Ayarla, whose optional flags
 * default to subeMuduru false, merkeziMenu true and no izinliSubeler; the rest are asynchronous
 * lookups.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IAktifSubeSaglayici
{
    Guid? AktifSubeId { get; }
    void Ayarla(Guid? subeId, bool tumSubeleriGorur, bool subeMuduru = false, bool merkeziMenu = true, IReadOnlyCollection<Guid>? izinliSubeler = null);
    Task<bool> SubeVarMiAsync(Guid subeId);
    Task<bool> SubeOzelMenuMuAsync(Guid subeId);
    Task<Guid> VarsayilanSubeIdGetirAsync();
}
