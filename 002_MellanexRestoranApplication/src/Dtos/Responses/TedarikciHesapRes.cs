namespace Mellanex.Restoran.Application.Dtos.Responses;

using Mellanex.Library.DTO.Common;

/// <summary>
/// A supplier account summary. It does not derive from MellanexDto, unlike most responses here.
/// </summary>
public class TedarikciHesapRes
{
    public Guid TedarikciId { get; set; }
    public string TedarikciAdi { get; set; } = string.Empty;
    public decimal AcilisBakiyesi { get; set; }
    public decimal AlimToplami { get; set; }
    public decimal OdemeToplami { get; set; }
    /// <summary>
    /// The signed net amount. Borc and Alacak split it by sign, as the comments below say.
    /// </summary>
    public decimal Bakiye { get; set; }
    /// <summary>Borcumuz olan tutar (+ değerler).</summary>
    public decimal Borc { get; set; }
    /// <summary>Alacağımız olan tutar (- değerler).</summary>
    public decimal Alacak { get; set; }
    public DateTime? SonHareketTarihi { get; set; }
    /// <summary>
    /// Starts as an empty list, so an account with no movements returns an empty array.
    /// </summary>
    public List<TedarikciHesapHareketRes> Hareketler { get; set; } = new();
}

public class TedarikciHesapHareketRes
{
    public Guid Id { get; set; }
    /// <summary>
    /// Free text rather than an enum, so it is not limited to the two values in the comment.
    /// </summary>
    public string Tur { get; set; } = string.Empty; // Alim veya Odeme
    public decimal Tutar { get; set; }
    public string? Aciklama { get; set; }
    public DateTime HareketTarihi { get; set; }
    public string? StokKalemAdi { get; set; }
    /// <summary>
    /// Nullable, because a payment movement need not carry a stock quantity.
    /// </summary>
    public decimal? Miktar { get; set; }
    public string? Birim { get; set; }
    public string? PersonelAdi { get; set; }
}
