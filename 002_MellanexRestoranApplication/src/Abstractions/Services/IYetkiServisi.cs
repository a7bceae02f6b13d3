/*
 * Permission service contract. It checks role and staff permissions, lists permissions per role or
 * role definition, and returns the permission map and the caller's own permissions. It also
 * reports allowed branches, saves role permissions and installs defaults.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Yetki;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Services;

public interface IYetkiServisi
{
    Task<bool> RolYetkiliMiAsync(PersonelRol rol, string yetkiKodu);

    Task<bool> PersonelYetkiliMiAsync(PersonelRol rol, Guid? rolTanimiId, string yetkiKodu);

    Task<bool> RolTanimliMiAsync(PersonelRol rol);

    Task<IReadOnlyCollection<string>> RolYetkileriAsync(PersonelRol rol);

    Task<IReadOnlyCollection<string>> RolTanimiYetkileriAsync(Guid rolTanimiId);

    Task<MellanexResultDto<YetkiHaritasiRes>> HaritaGetirAsync();

    Task<MellanexResultDto<BenimYetkilerimRes>> BenimYetkilerimAsync();

    Task<IReadOnlyCollection<Guid>> IzinliSubelerAsync(PersonelRol rol, Guid? rolTanimiId, Guid? kendiSubesi);

    Task<MellanexResultDto<RolYetkiRes>> RolYetkileriniKaydetAsync(RolYetkiKaydetReq req);

    /// <summary>
    /// The parameter types accept IYetkiKatalogu.Tanimlar and Varsayilanlar directly, so a catalog
    /// can be passed straight in.
    /// </summary>
    Task VarsayilanlariKurAsync(IReadOnlyCollection<YetkiTanimRes> tanimlar,
        IReadOnlyDictionary<PersonelRol, string[]> varsayilanlar);

    /// <summary>
    /// This is the only synchronous member.
    /// </summary>
    void OnbellegiTemizle();
}
