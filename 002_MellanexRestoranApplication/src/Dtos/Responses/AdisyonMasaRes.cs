using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Bir adisyona bağlı tek masanın özeti.</summary>
public class AdisyonMasaRes : MellanexDto
{
    /// <summary>
    /// Table linked to the bill, with its number and hall name.
    /// </summary>
    public Guid MasaId { get; set; }
    public string MasaNo { get; set; }
    public string SalonAdi { get; set; }
    /// <summary>Adisyonun asıl masası true, ek bağlı masa false.</summary>
    public bool AnaMasaMi { get; set; }
}
