/*
 * Declares the staff notification contract. Device tokens are registered, and messages with a
 * title, body and string key/value data go either to whole roles or to one staff member. The
 * caller's own notifications and notification preferences are read or saved through
 * MellanexResultDto wrappers.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Requests;
using Mellanex.Restoran.Application.Dtos.Responses;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Bildirim;

/// <summary>
/// Personel bildirimlerinin çağrı noktası.
/// </summary>
public interface IPersonelBildirimServisi
{
    Task CihazJetonuKaydetAsync(string cihazJetonu, CancellationToken jeton);

    Task RolleriBilgilendirAsync(
        IReadOnlyList<PersonelRol> roller,
        string baslik,
        string govde,
        IReadOnlyDictionary<string, string> veri,
        CancellationToken jeton);

    Task PersoneliBilgilendirAsync(
        Guid personelId,
        string baslik,
        string govde,
        IReadOnlyDictionary<string, string> veri,
        CancellationToken jeton);

    /// <summary>
    /// The read and preference methods take no staff id, so whose records they touch is left to the
    /// implementation. The send and registration methods above return only a Task, not a result
    /// DTO.
    /// </summary>
    Task<MellanexResultDto<List<PersonelBildirimRes>>> BenimkileriGetirAsync();
    Task<MellanexResultDto<bool>> OkunduIsaretleAsync(Guid? bildirimId);

    Task<MellanexResultDto<List<BildirimTercihiRes>>> TercihleriGetirAsync();
    Task<MellanexResultDto<bool>> TercihleriKaydetAsync(
        IReadOnlyList<BildirimTercihiReq> tercihler);
}
