/*
 * Holds only the target MasaRezervasyonDurumu; an unset value is the enum's 0 value.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Rezervasyon durum değiştirme isteği.</summary>
public class MasaRezervasyonDurumReq : MellanexDto
{
    public MasaRezervasyonDurumu Durum { get; set; }
}
