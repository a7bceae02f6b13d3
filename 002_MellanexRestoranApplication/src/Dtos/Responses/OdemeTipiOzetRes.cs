/*
 * Summarises payments for one payment type: the type with its cash, account and till flags, a
 * count and the total amount.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OdemeTipiOzetRes : MellanexDto
{
    public Guid OdemeTipiId { get; set; }
    public string? OdemeTipiAdi { get; set; }
    public bool NakitMi { get; set; }
    public bool CariMi { get; set; }
    public bool KasayaGirer { get; set; }
    public int Adet { get; set; }
    public decimal ToplamTutar { get; set; }
}
