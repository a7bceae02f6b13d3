using System.ComponentModel.DataAnnotations;
using Mellanex.Restoran.Domain.Constants;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class YaziciReq
{
    [Required]
    [StringLength(YaziciSabitleri.AdUzunluk)]
    public string Ad { get; set; } = null!;
    /// <summary>
    /// Tip decides how Port and Adres are validated in YaziciReqValidator.
    /// </summary>
    public YaziciTip Tip { get; set; }
    public YaziciKullanimYeri KullanimYeri { get; set; }

    [Required]
    [StringLength(YaziciSabitleri.AdresUzunlugu)]
    public string Adres { get; set; } = null!;
    /// <summary>
    /// The meaning depends on Tip: a baud rate for COM, a TCP port for network printers, ignored
    /// for Windows and LPT.
    /// </summary>
    public int Port { get; set; }

    /// <summary>
    /// Dar veya geniş seçimi satırdaki karakter sayısı olarak tutulur.
    /// </summary>
    public short KarakterGenisligi { get; set; } = YaziciSabitleri.GenisSutunSayisi;

    /// <summary>
    /// Fişin üstüne yazılacak metin.
    /// </summary>
    [MaxLength(YaziciSabitleri.AltSatirUzunluk)]
    public string? UstBilgi { get; set; }

    /// <summary>
    /// Fişin altına yazılacak metin.
    /// </summary>
    [MaxLength(YaziciSabitleri.AltSatirUzunluk)]
    public string? AltBilgi { get; set; }
}
