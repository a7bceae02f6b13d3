/*
 * Carries an OdemeTipiId with Tutar and OdenenTutar as separate decimals, optional CariId and
 * KasaOturumId, a DirektSatisMi flag, optional KalemPaylari and a group of nullable Okc fields.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Adisyona ödeme alma isteği.</summary>
public class OdemeAlReq : MellanexDto
{
    public Guid OdemeTipiId { get; set; }
    public decimal Tutar { get; set; }
    public decimal OdenenTutar { get; set; }
    public Guid? CariId { get; set; }
    public Guid? KasaOturumId { get; set; }
    public bool DirektSatisMi { get; set; }
    public string? Aciklama { get; set; }
    /// <summary>
    /// Declared as a nullable IEnumerable, so both null and an empty sequence can arrive here.
    /// </summary>
    public IEnumerable<KalemPayiReq>? KalemPaylari { get; set; }
    public string? OkcTerminalSeriNo { get; set; }
    public string? OkcIslemNo { get; set; }
    public string? OkcOnayKodu { get; set; }
    public string? OkcRrn { get; set; }
    public string? OkcFisNo { get; set; }
    public string? OkcKartMaskesi { get; set; }
}
