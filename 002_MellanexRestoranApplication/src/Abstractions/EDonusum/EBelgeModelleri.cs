/*
 * Plain data carriers for the e-document provider port: a send request bundling the UBL XML with
 * provider credentials, the send and status results, the provider identity, and an
 * incoming-document record.
 */
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Abstractions.EDonusum;

public class EBelgeDurumSonucu
{
    public EBelgeDurumu Durum { get; set; }
    public string? GibYaniti { get; set; }
    public string? Aciklama { get; set; }
}

public class EBelgeGonderimIstegi
{
    public Guid Ettn { get; set; }
    public EBelgeTipi Tip { get; set; }
    public EBelgeSenaryo Senaryo { get; set; }
    public string? AliciVknTckn { get; set; }
    public string? AliciEtiket { get; set; }
    /// <summary>
    /// BelgeNo and UblXml start as empty strings rather than null, unlike the optional recipient
    /// fields above.
    /// </summary>
    public string BelgeNo { get; set; } = string.Empty;
    public string UblXml { get; set; } = string.Empty;
    /// <summary>
    /// Initialised to a new instance, so a request built without setting Kimlik still carries an
    /// identity object.
    /// </summary>
    public EBelgeSaglayiciKimlik Kimlik { get; set; } = new EBelgeSaglayiciKimlik();
}

public class EBelgeGonderimSonucu
{
    public bool Basarili { get; set; }
    public EBelgeDurumu Durum { get; set; }
    public string? ZarfId { get; set; }
    public string? GibYaniti { get; set; }
    public string? Hata { get; set; }
    public string? ImzaliXml { get; set; }
}

public class EBelgeSaglayiciKimlik
{
    public EBelgeSaglayici Saglayici { get; set; }
    public string? ApiAnahtari { get; set; }
    public string? ApiSifresi { get; set; }
    public string? GondericiVkn { get; set; }
    public string? GondericiEtiket { get; set; }
    /// <summary>
    /// Defaults to true, so a freshly created identity targets the sandbox unless the caller turns
    /// it off.
    /// </summary>
    public bool SandboxMi { get; set; } = true;
}

public class GelenEBelge
{
    public Guid Ettn { get; set; }
    public string? GondericiVkn { get; set; }
    public string? GondericiUnvan { get; set; }
    public string? BelgeNo { get; set; }
    public DateTime Tarih { get; set; }
    public decimal Tutar { get; set; }
    public string? UblXml { get; set; }
}
