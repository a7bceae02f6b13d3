using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Cari/fazla/tedarikçi carisinde açık (kalanı olan) ticari belge satırı — hesap ekstresi ve açık belgeler raporu için.</summary>
public class AcikBelgeRes : MellanexDto
{
    /// <summary>
    /// The commercial document that still has an open amount.
    /// </summary>
    public Guid TicariBelgeId { get; set; }
    public BelgeTuru BelgeTuru { get; set; }
    public string BelgeNo { get; set; } = string.Empty;
    public DateTime Tarih { get; set; }
    public DateTime? VadeTarihi { get; set; }
    /// <summary>
    /// Document amount, the amount paid so far and the remaining amount.
    /// </summary>
    public decimal Tutar { get; set; }
    public decimal Odenen { get; set; }
    public decimal Kalan { get; set; }
}
