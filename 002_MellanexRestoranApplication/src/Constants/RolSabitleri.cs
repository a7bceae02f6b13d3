/*
 * Defines the starting staff roles with their base role and code separator, the setting key and
 * separator used to record which roles were seeded, and a rule that picks a base role from a set
 * of module keys.
 */
using System.Collections.Generic;
using System.Linq;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Constants;

public static class RolSabitleri
{
    public const string VarsayilanAyrac = "-";

    public const short VarsayilanBasamak = 3;

    public static readonly IReadOnlyList<string> IlkSurumRolleri =
        new[] { "Şube Yöneticisi", "Kasiyer", "Garson", "Mutfak Personeli", "Kurye" };

    public static readonly IReadOnlyList<(
        string RolAdi,
        PersonelRol TabanRol,
        string VarsayilanAyrac
    )> VarsayilanRoller = new[]
    {
        ("Şube Yöneticisi", PersonelRol.Yonetici, "SYN"),
        ("Şube Müdürü", PersonelRol.SubeMuduru, "SMD"),
        ("Kasiyer", PersonelRol.Kasiyer, "KAS"),
        ("Garson", PersonelRol.Garson, "GRS"),
        ("Mutfak Personeli", PersonelRol.Mutfak, "MTF"),
        ("Kurye", PersonelRol.Kurye, "KRY"),
    };

    public const string TohumlananRollerAnahtari = "sistem.tohumlanan-roller";

    public const char TohumlananRollerAyraci = '|';

    /// <summary>
    /// The checks run in priority order and the first match wins, so {"modul.kds", "modul.stok"}
    /// yields Mutfak, not Kasiyer. Null, empty or unknown keys yield Garson, and because matching
    /// is ordinal, "Modul.KDS" is ignored.
    /// </summary>
    public static PersonelRol TabanRolCoz(IEnumerable<string>? moduller)
    {
        var m = moduller != null ? moduller.ToHashSet(System.StringComparer.Ordinal) : new HashSet<string>();
        if (m.Contains("modul.yonetim") || m.Contains("modul.boss"))
            return PersonelRol.Yonetici;
        if (m.Contains("modul.kds"))
            return PersonelRol.Mutfak;
        if (m.Contains("modul.kurye"))
            return PersonelRol.Kurye;
        if (m.Contains("modul.hizlisatis") || m.Contains("modul.stok"))
            return PersonelRol.Kasiyer;
        return PersonelRol.Garson;
    }
}
