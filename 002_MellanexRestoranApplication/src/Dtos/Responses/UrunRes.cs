/*
 * Flat product response: its own pricing, unit, module and flag fields sit beside display names
 * and colours for the related KategoriId, KdsIstasyonId and SubeId keys.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class UrunRes : MellanexDto, IMellanexIdDto
{
    public Guid? SubeId { get; set; }
    public string? SubeAdi { get; set; }
    public Guid Id { get; set; }
    public Guid KategoriId { get; set; }
    public string? KategoriAdi { get; set; }
    public string? KategoriRenkKodu { get; set; }
    public Guid? KdsIstasyonId { get; set; }
    public string? KdsIstasyonAdi { get; set; }
    public string UrunKodu { get; set; } = string.Empty;
    public string Ad { get; set; } = string.Empty;
    public string? Barkod { get; set; }
    public string? Aciklama { get; set; }
    public bool FotoVarMi { get; set; }
    public bool FotoSadeceQrMenude { get; set; }
    public decimal Fiyat { get; set; }
    public decimal KdvOrani { get; set; }
    public short HazirlikSuresiDk { get; set; }
    public string? TartiPlu { get; set; }
    /// <summary>
    /// SatisBirimi starts as SatisBirimi.Adet even when unset, while Modul has no initializer and
    /// starts at the enum's default value.
    /// </summary>
    public SatisBirimi SatisBirimi { get; set; } = SatisBirimi.Adet;
    public UrunModulu Modul { get; set; }
    public bool MutfaktaGosterilsin { get; set; }
    public bool StokTakipli { get; set; }
    public bool KomboMu { get; set; }
    public bool MenuOnerisiGoster { get; set; }
    /// <summary>
    /// Kalori is nullable, so an unknown value stays null instead of 0.
    /// </summary>
    public int? Kalori { get; set; }
    /// <summary>
    /// Alerjenler starts as an empty list, so it is not null by default.
    /// </summary>
    public List<Alerjen> Alerjenler { get; set; } = [];
    public string? RenkKodu { get; set; }
    public short Sira { get; set; }
    public bool MerkeziMi { get; set; }
    public bool Aktif { get; set; }
}
