/*
 * Bundles one AdisyonRes with its AdisyonKalemRes and OdemeRes lists. All three properties start
 * non-null: a new AdisyonRes and two empty arrays.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class AdisyonDetayRes : MellanexDto
{
    public AdisyonRes Adisyon { get; set; } = new();
    public IEnumerable<AdisyonKalemRes> Kalemler { get; set; } = Array.Empty<AdisyonKalemRes>();
    public IEnumerable<OdemeRes> Odemeler { get; set; } = Array.Empty<OdemeRes>();
}
