/*
 * Permission catalog: definitions, default permission codes per role, and resolution of a menu and
 * action pair into a code string.
 */
using Mellanex.Restoran.Application.Dtos.Yetki;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.Yetki;

public interface IYetkiKatalogu
{
    IReadOnlyList<YetkiTanimRes> Tanimlar { get; }

    IReadOnlyDictionary<PersonelRol, string[]> Varsayilanlar { get; }

    string KodCoz(string menu, string islem);
}
