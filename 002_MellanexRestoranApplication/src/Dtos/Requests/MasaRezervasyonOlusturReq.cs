/*
 * Has the same fields as MasaRezervasyonGuncelleReq without Durum, plus a MusteriKaydet flag that
 * starts false; KisiSayisi defaults to 1 and the optional fields stay null.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MasaRezervasyonOlusturReq : MellanexDto
{
    public Guid MasaId { get; set; }
    public Guid? CariId { get; set; }
    public string? MusteriAdi { get; set; }
    public string? Telefon { get; set; }
    public bool MusteriKaydet { get; set; }
    public short KisiSayisi { get; set; } = 1;
    public DateTime RezervasyonSaati { get; set; }
    public int? BeklemeDakika { get; set; }
    public string? Not { get; set; }
}
