using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// Collection from an account.
/// </summary>
public class CariTahsilatReq : MellanexDto
{
    public Guid CariId { get; set; }

    /// <summary>Tahsilatın alındığı ödeme tipi.</summary>
    public Guid OdemeTipiId { get; set; }
    public decimal Tutar { get; set; }

    /// <summary>
    /// Tahsilatın mahsup edileceği belgeler; boş geçilebilir.
    /// </summary>
    public List<TahsilatDagitimReq>? Dagitim { get; set; }
    public string? Aciklama { get; set; }
}

/// <summary>Tahsilatın düşeceği tek bir ticari belge ve oradan düşülecek tutar.</summary>
public class TahsilatDagitimReq
{
    public Guid TicariBelgeId { get; set; }
    public decimal Tutar { get; set; }
}
