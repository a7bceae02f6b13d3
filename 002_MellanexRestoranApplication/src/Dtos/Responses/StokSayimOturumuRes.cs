/*
 * Feeds the count screen with one session, SayimOturumuRes, plus two row lists of
 * SayimEksikKalemiRes and SayimKalemiRes entries, each starting empty.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

// Cihaz, elinde başlayan veya kendisine açılan yürüyen sayımı sayım ekranına
// yüklerken bu parçayı kullanır; tek yönlü ilerleyen kilit alanları
// boş gelmesin diye yönetim nesnesinden değil bağımsız dal sınıfları dönülür.
public class SayimOturumuRes : MellanexDto
{
    public Guid Id { get; set; }
    public StokSayimDurumu Durum { get; set; }
    public string? Ad { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// BitirenAdi, BitisTarihi and KapanisTarihi are nullable and stay null until set.
    /// BaslangicTarihi is non-nullable and reads as DateTime.MinValue if never assigned.
    /// </summary>
    public string? BitirenAdi { get; set; }
    public DateTime? BitisTarihi { get; set; }
    public string? BaslatanAdi { get; set; }
    public DateTime BaslangicTarihi { get; set; }
    public DateTime? KapanisTarihi { get; set; }
    public int SayilanKalem { get; set; }
    public int GirisSayisi { get; set; }
    /// <summary>
    /// CihazSayisi and GirisSayisi are separate stored ints. They are not counted from the Kalemler
    /// list.
    /// </summary>
    public int CihazSayisi { get; set; }
    /// <summary>
    /// SonucGorunurMu is a plain flag. Nothing in this class hides other fields when it is false.
    /// </summary>
    public bool SonucGorunurMu { get; set; }
    public List<SayimEksikKalemiRes> EksikKalemler { get; set; } = new();
    public List<SayimKalemiRes> Kalemler { get; set; } = new();
}

public class SayimEksikKalemiRes : MellanexDto
{
    public Guid StokKalemId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public string? Barkod { get; set; }
    /// <summary>
    /// Each row carries its own SayildiMi flag, so EksikKalemler can hold rows with either value.
    /// </summary>
    public bool SayildiMi { get; set; }
}

public class SayimKalemiRes : MellanexDto
{
    public Guid StokKalemId { get; set; }
    public string Ad { get; set; } = string.Empty;
    public StokBirim Birim { get; set; }
    public string? Barkod { get; set; }
    /// <summary>
    /// Sayilan is a non-nullable decimal here, unlike the nullable Sayilan in SayimRaporSatiriRes,
    /// so an unset count reads as 0.
    /// </summary>
    public decimal Sayilan { get; set; }
    public int GirisSayisi { get; set; }
    public string? Sayanlar { get; set; }
    public DateTime SonGirisTarihi { get; set; }
}
