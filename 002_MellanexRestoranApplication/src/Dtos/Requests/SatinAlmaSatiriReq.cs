using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// A purchase line gives either an existing stock item or a new item name.
/// </summary>
public class SatinAlmaSatiriReq : MellanexDto
{
    /// <summary>Mevcut stok kalemi.</summary>
    public Guid? StokKalemId { get; set; }

    /// <summary>Listede yoksa eklenecek yeni kalemin adı.</summary>
    public string? YeniKalemAdi { get; set; }

    /// <summary>Yeni kalem eklenirken birim.</summary>
    public StokBirim? Birim { get; set; }
    /// <summary>
    /// Quantity and unit price for the line.
    /// </summary>
    public decimal Miktar { get; set; }
    public decimal BirimFiyat { get; set; }
}
