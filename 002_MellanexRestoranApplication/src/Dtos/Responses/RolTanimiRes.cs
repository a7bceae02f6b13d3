using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Üst roller sayfasının tablo ve düzenleme ekranına verdiği cevap.
/// Modüller tek metinde değil listede gelir — onay kutuları açılırken
/// ayrıştırmak zorunda kalınmasın.
/// </summary>
public class RolTanimiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public PersonelRol TabanRol { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// Empty list by default, so a role with no modules sends an empty array that checkboxes can
    /// bind to directly.
    /// </summary>
    public List<string> Moduller { get; set; } = new();
    public short Sira { get; set; }
    /// <summary>
    /// KodOneki, KodAyraci, KodBasamak and SonrakiKodDegeri are returned as separate parts; this
    /// type does not assemble them into a code.
    /// </summary>
    public string? KodOneki { get; set; }
    public string? KodAyraci { get; set; }
    public short KodBasamak { get; set; }
    public int SonrakiKodDegeri { get; set; }
    public bool Aktif { get; set; }
}
