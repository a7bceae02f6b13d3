/*
 * Required Enlem and Boylam doubles with optional Dogruluk, HizKmS and TeslimatId that stay null
 * when not sent.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KuryeKonumReq : MellanexDto
{
    public double Enlem { get; set; }
    public double Boylam { get; set; }
    public double? Dogruluk { get; set; }
    public double? HizKmS { get; set; }
    public Guid? TeslimatId { get; set; }
}
