using Mellanex.Library.Domain.Entities.Common;
using Mellanex.Restoran.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Product category, shared or branch-specific like Urun.
/// </summary>
public class UrunKategori : MellanexBaseEntity, ISiraliVarlik, IOpsiyonelSubeliVarlik
{
    /// <summary>null = tüm şubeler ortak — aksi halde şubeye özel kategori.</summary>
    public Guid? SubeId { get; set; }

    public string Ad { get; set; } = string.Empty;
    public string RenkKodu { get; set; } = string.Empty;
    public short Sira { get; set; }

    /// <summary>Kategorideki ürün kodlarının üretimi için önek, ayraç, basamak sayısı ve sonraki değer.</summary>
    public string? KodOneki { get; set; }
    public string? KodAyraci { get; set; }
    /// <summary>
    /// E.g. prefix "IC", separator "-", 4 digits and next value 7 give code IC-0007.
    /// </summary>
    public short KodBasamak { get; set; }
    public int SonrakiKodDegeri { get; set; }
    public byte[]? Foto { get; set; }

    /// <summary>true = fotoğraf yalnız QR menüde gösterilir.</summary>
    public bool FotoSadeceQrMenude { get; set; }

    /// <summary>
    /// Not initialised here; stays null until assigned or loaded.
    /// </summary>
    public virtual ICollection<Urun> Urunler { get; set; }
}
