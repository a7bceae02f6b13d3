using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Müşteri türü; cari kodlarının öneki, ayracı ve basamak sayısı burada tutulur.
/// </summary>
public class MusteriTuru : MellanexBaseEntity, ISiraliVarlik
{
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }
    public short Sira { get; set; }

    /// <summary>
    /// Codes are built from prefix, separator and zero-padded counter. For example, prefix "C",
    /// separator "-", 4 digits and counter 12 give "C-0012".
    /// </summary>
    public string? KodOneki { get; set; }
    
    public string? KodAyraci { get; set; }
    
    public short KodBasamak { get; set; }

    /// <summary>
    /// Bir sonraki cari kodu için kullanılacak sayaç değeri.
    /// </summary>
    public int SonrakiKodDegeri { get; set; }
    public virtual ICollection<Cari>? Cariler { get; set; }
}
