/*
 * Carries MisafirId and OdaTipiId with an optional OdaId, GirisTarihi and CikisTarihi,
 * YetiskinSayisi defaulting to 1, CocukSayisi 0, a GecelikFiyat, Kanal defaulting to Telefon, a
 * Kapora and optional Notlar.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class RezervasyonReq : MellanexDto
{
    public Guid MisafirId { get; set; }
    public Guid OdaTipiId { get; set; }
    public Guid? OdaId { get; set; }
    public DateTime GirisTarihi { get; set; }
    public DateTime CikisTarihi { get; set; }
    public short YetiskinSayisi { get; set; } = 1;
    public short CocukSayisi { get; set; }
    public decimal GecelikFiyat { get; set; }
    public RezervasyonKanali Kanal { get; set; } = RezervasyonKanali.Telefon;
    public decimal Kapora { get; set; }
    public string? Notlar { get; set; }
}
