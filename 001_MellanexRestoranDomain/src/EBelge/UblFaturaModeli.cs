/*
 * Input for UblTrUreteci.Uret, which copies every value into the XML as given. It never recomputes
 * Matrah, KdvToplam or GenelToplam from Kalemler, so the caller must keep them consistent.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Domain.EBelge;

/// <summary>
/// UBL-TR fatura (Invoice) üretimi için girdi modeli.
/// </summary>
public class UblFaturaModeli
{
    public Guid Ettn { get; set; }
    public string BelgeNo { get; set; } = string.Empty;
    public DateTime Tarih { get; set; }
    /// <summary>
    /// Written as DocumentCurrencyCode and on every currencyID attribute in the output.
    /// </summary>
    public string ParaBirimi { get; set; } = "TRY";

    public EBelgeSenaryo Senaryo { get; set; }

    public UblTaraf Gonderici { get; set; } = new();
    public UblTaraf Alici { get; set; } = new();
    public List<UblKalem> Kalemler { get; set; } = new();

    public decimal Matrah { get; set; }
    public decimal KdvToplam { get; set; }
    public decimal GenelToplam { get; set; }
}
