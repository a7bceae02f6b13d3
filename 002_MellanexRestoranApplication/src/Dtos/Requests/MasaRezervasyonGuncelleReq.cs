/*
 * Carries MasaId, an optional CariId alongside free-text MusteriAdi and Telefon, KisiSayisi
 * defaulting to 1, RezervasyonSaati, BeklemeDakika, Not and a Durum.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MasaRezervasyonGuncelleReq : MellanexDto
{
    public Guid MasaId { get; set; }
    public Guid? CariId { get; set; }
    public string? MusteriAdi { get; set; }
    public string? Telefon { get; set; }
    public short KisiSayisi { get; set; } = 1;
    public DateTime RezervasyonSaati { get; set; }
    /// <summary>
    /// Nullable, so a missing BeklemeDakika is kept apart from an explicit 0.
    /// </summary>
    public int? BeklemeDakika { get; set; }
    public string? Not { get; set; }
    public MasaRezervasyonDurumu Durum { get; set; }
}
