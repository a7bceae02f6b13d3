/*
 * Describes a header, StokTalebiRes, that owns a list of StokTalepSatiriRes lines starting empty.
 * Both classes hold plain settable properties.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class StokTalebiRes : MellanexDto
{
    public Guid Id { get; set; }
    /// <summary>
    /// KdsIstasyonId is nullable, so a record need not link a KdsIstasyon, while
    /// TalepEdenPersonelId is a non-nullable Guid.
    /// </summary>
    public Guid? KdsIstasyonId { get; set; }
    public string? KdsIstasyonAdi { get; set; }
    public Guid TalepEdenPersonelId { get; set; }
    public string? TalepEdenAdi { get; set; }
    public string? KarsilayanAdi { get; set; }
    public StokTalepDurumu Durum { get; set; }
    public DateTime TalepTarihi { get; set; }
    /// <summary>
    /// SonuclanmaTarihi, KarsilayanAdi and SonucNotu are nullable and stay null until set.
    /// </summary>
    public DateTime? SonuclanmaTarihi { get; set; }
    public string? Aciklama { get; set; }
    public string? SonucNotu { get; set; }
    public List<StokTalepSatiriRes> Satirlar { get; set; } = new();
}

public class StokTalepSatiriRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid StokKalemId { get; set; }
    public string? StokKalemAdi { get; set; }
    public StokBirim Birim { get; set; }
    public decimal IstenenMiktar { get; set; }
    /// <summary>
    /// KarsilananMiktar is a separate decimal beside IstenenMiktar. Nothing here limits it to the
    /// requested amount.
    /// </summary>
    public decimal KarsilananMiktar { get; set; }
    public decimal MevcutMiktar { get; set; }
    public string? Not { get; set; }
}
