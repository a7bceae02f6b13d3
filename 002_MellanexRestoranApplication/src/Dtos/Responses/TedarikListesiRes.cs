/*
 * Plain response, not a MellanexDto, grouping TedarikListesiSatiriRes rows under one TedarikciId,
 * name and optional phone.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TedarikListesiRes
{
    public Guid TedarikciId { get; set; }
    public string TedarikciAdi { get; set; } = string.Empty;
    public string? Telefon { get; set; }
    public List<TedarikListesiSatiriRes> Kalemler { get; set; } = new();
}
