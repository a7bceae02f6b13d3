/*
 * Shapes campaign data: KampanyaRes holds one campaign with its rules in two child lists, and
 * KampanyaDegerlendirRes reports an evaluation as one total plus one KampanyaSonucRes per
 * campaign. KampanyaKosulRes and KampanyaHedefRes also lack the MellanexDto base. Every list
 * starts empty through a collection expression, so callers can enumerate it before anything is
 * added.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KampanyaDegerlendirRes : MellanexDto
{
    /// <summary>
    /// ToplamIndirim is stored on its own; nothing in this type sums the IndirimTutari values in
    /// Kampanyalar into it.
    /// </summary>
    public decimal ToplamIndirim { get; set; }
    public List<KampanyaSonucRes> Kampanyalar { get; set; } = [];
}

/// <summary>
/// This type does not derive from MellanexDto, unlike the campaign type itself.
/// </summary>
public class KampanyaSonucRes
{
    public Guid KampanyaId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public decimal IndirimTutari { get; set; }
}

public class KampanyaRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public short Oncelik { get; set; }
    public bool Birlesemez { get; set; }
    public string? KuponKodu { get; set; }
    public DateTime? BaslangicTarihi { get; set; }
    public DateTime? BitisTarihi { get; set; }
    public KampanyaEtkiTipi EtkiTipi { get; set; }
    public decimal EtkiDegeri { get; set; }
    /// <summary>
    /// AlAdet and OdeAdet are short counts that default to zero, and this type does not check them
    /// against EtkiTipi or EtkiDegeri.
    /// </summary>
    public short AlAdet { get; set; }
    public short OdeAdet { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }

    public List<KampanyaKosulRes> Kosullar { get; set; } = [];
    public List<KampanyaHedefRes> Hedefler { get; set; } = [];
}

public class KampanyaKosulRes
{
    public Guid Id { get; set; }
    public KampanyaKosulTipi Tip { get; set; }
    public string Deger { get; set; } = string.Empty;
}

public class KampanyaHedefRes
{
    public Guid Id { get; set; }
    /// <summary>
    /// Both targets are nullable, so one row may name a product, a category, both or neither;
    /// nothing here limits that.
    /// </summary>
    public Guid? UrunId { get; set; }
    public Guid? KategoriId { get; set; }
}
