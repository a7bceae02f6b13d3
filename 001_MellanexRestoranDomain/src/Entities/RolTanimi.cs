using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Özel personel rolü — yönetici başka ad altında rol açar, yerleşik
/// rollerden birini baz alır ve yetkilerini belirler.
/// </summary>
public class RolTanimi : MellanexBaseEntity, ISiraliVarlik
{
    /// <summary>
    /// The name shown for the custom role.
    /// </summary>
    public string Ad { get; set; } = string.Empty;

    /// <summary>
    /// Rolün baz aldığı yerleşik rol.
    /// </summary>
    public PersonelRol TabanRol { get; set; }

    /// <summary>Rolün kullanabildiği modüller.</summary>
    public List<string> Moduller { get; set; } = new();

    public string? Aciklama { get; set; }
    public short Sira { get; set; }

    /// <summary>
    /// Bu role atanan personelin kodunun nasıl üretileceği — önek, ayraç,
    /// basamak sayısı ve sıradaki değer rol başına tutulur.
    /// </summary>
    public string? KodOneki { get; set; }
    public string? KodAyraci { get; set; }
    /// <summary>
    /// Digit count and next value for the role's staff codes. For example, prefix "G", separator
    /// "-", 3 digits and next value 7 would give "G-007".
    /// </summary>
    public short KodBasamak { get; set; }
    /// <summary>
    /// Taken when a code is issued, then moved forward for the next staff member of this role.
    /// </summary>
    public int SonrakiKodDegeri { get; set; }

    public virtual ICollection<Personel> Personeller { get; set; } = null!;
    public virtual ICollection<RolYetki> Yetkiler { get; set; } = null!;
}
