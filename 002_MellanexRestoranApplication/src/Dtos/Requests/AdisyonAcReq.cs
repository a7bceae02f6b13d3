/*
 * Request with a required SatisTipi, an optional MasaId, optional customer and Aciklama strings,
 * and a short MisafirSayisi that starts at 1 rather than 0.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class AdisyonAcReq : MellanexDto
{
    public SatisTipi SatisTipi { get; set; }
    public Guid? MasaId { get; set; }
    public string? MusteriAdi { get; set; }
    public string? MusteriTelefon { get; set; }
    public string? MusteriAdres { get; set; }
    public string? Aciklama { get; set; }
    public short MisafirSayisi { get; set; } = 1;
}
