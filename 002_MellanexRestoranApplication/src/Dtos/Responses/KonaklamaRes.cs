/*
 * Represents one stay as an id-bearing MellanexDto that references a room, a guest and an optional
 * reservation. Its KonaklamaHareketRes entries sit in a list that starts empty, and the entries
 * are plain objects without the MellanexDto base.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class KonaklamaRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public Guid? RezervasyonId { get; set; }
    public Guid OdaId { get; set; }
    public string? OdaNo { get; set; }
    public Guid MisafirId { get; set; }
    public string? MisafirAdi { get; set; }
    public DateTime GirisZamani { get; set; }
    public DateTime? CikisZamani { get; set; }
    public decimal ToplamTutar { get; set; }
    public decimal OdenenTutar { get; set; }
    /// <summary>
    /// Bakiye is stored alongside ToplamTutar and OdenenTutar; nothing in this type computes it
    /// from them.
    /// </summary>
    public decimal Bakiye { get; set; }
    public KonaklamaDurumu Durum { get; set; }
    public string? Notlar { get; set; }
    public List<KonaklamaHareketRes> Hareketler { get; set; } = [];
}

public class KonaklamaHareketRes
{
    public Guid Id { get; set; }
    public KonaklamaHareketTuru Tur { get; set; }
    public string Aciklama { get; set; } = string.Empty;
    public decimal Tutar { get; set; }
    public DateTime Tarih { get; set; }
}
