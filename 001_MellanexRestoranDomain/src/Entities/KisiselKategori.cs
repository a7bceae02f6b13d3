using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Personelin kendine ozel hizli kategorisi.
/// </summary>
public class KisiselKategori : MellanexBaseEntity, ISiraliVarlik
{
    /// <summary>
    /// Personal quick category owned by one staff member.
    /// </summary>
    public Guid PersonelId { get; set; }
    /// <summary>
    /// Hangi uygulamada gosterilecegi.
    /// </summary>
    public CihazUygulamasi Uygulama { get; set; }
    /// <summary>
    /// Name shown on the category button.
    /// </summary>
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// String renk kodu (<c>#4CAF50</c>).
    /// </summary>
    public string RenkKodu { get; set; } = string.Empty;
    /// <summary>
    /// Order among the staff member's own categories.
    /// </summary>
    public short Sira { get; set; }

    /// <summary>
    /// Required link to the owning staff member.
    /// </summary>
    public virtual Personel Personel { get; set; } = default!;
    /// <summary>
    /// Products placed in this category.
    /// </summary>
    public virtual ICollection<KisiselKategoriUrun> Urunler { get; set; } = default!;
}
