/*
 * Describes one option picked on an adisyon kalem, with its UrunSecenekId, option and group names,
 * and EkFiyat.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class AdisyonKalemSecenekRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid UrunSecenekId { get; set; }
    public string SecenekAdi { get; set; }
    public string GrupAdi { get; set; }
    public decimal EkFiyat { get; set; }
}
