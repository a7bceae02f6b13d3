/*
 * Request holding scalar settings plus Kosullar and Hedefler lists that start empty; EtkiTipi
 * defaults to YuzdeIndirim and Aktif to true.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KampanyaReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    /// <summary>
    /// Oncelik is a short with no default, so an omitted value reads 0.
    /// </summary>
    public short Oncelik { get; set; }
    public bool Birlesemez { get; set; }
    public string? KuponKodu { get; set; }
    public DateTime? BaslangicTarihi { get; set; }
    public DateTime? BitisTarihi { get; set; }
    public KampanyaEtkiTipi EtkiTipi { get; set; } = KampanyaEtkiTipi.YuzdeIndirim;
    public decimal EtkiDegeri { get; set; }
    /// <summary>
    /// AlAdet and OdeAdet are separate shorts defaulting to 0, and no relation between them is
    /// checked here.
    /// </summary>
    public short AlAdet { get; set; }
    public short OdeAdet { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
    public List<KampanyaKosulReq> Kosullar { get; set; } = new();
    public List<KampanyaHedefReq> Hedefler { get; set; } = new();
}

public class KampanyaKosulReq
{
    public KampanyaKosulTipi Tip { get; set; }
    public string Deger { get; set; } = string.Empty;
}

/// <summary>
/// Both ids are nullable, so a target may set UrunId, KategoriId, both or neither.
/// </summary>
public class KampanyaHedefReq
{
    public Guid? UrunId { get; set; }
    public Guid? KategoriId { get; set; }
}
