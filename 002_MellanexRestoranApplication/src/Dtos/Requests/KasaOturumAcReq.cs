/*
 * Request with a decimal AcilisTutari, a Modul defaulting to RaporModulu.Restoran, and optional Ad
 * and Bolge.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KasaOturumAcReq : MellanexDto
{
    public decimal AcilisTutari { get; set; }
    public RaporModulu Modul { get; set; } = RaporModulu.Restoran;
    public string? Ad { get; set; }
    public string? Bolge { get; set; }
}
