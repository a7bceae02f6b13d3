/*
 * Response listing, per row, SiparisMiktar beside TeslimMiktar with their Fark and a
 * TedarikKontrolDurumu, under header fields for one SiparisId. EksikVar and FazlaVar are
 * independent flags, so both can be true at once.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class TedarikKontrolRes : MellanexDto
{
    public Guid SiparisId { get; set; }
    public string SiparisNo { get; set; } = string.Empty;
    public string CariAdi { get; set; }
    public DateTime Tarih { get; set; }
    public List<TedarikKontrolSatiri> Satirlar { get; set; } = [];
    public bool EksikVar { get; set; }
    public bool FazlaVar { get; set; }
}

/// <summary>
/// Unlike its parent, this row type does not derive from MellanexDto.
/// </summary>
public class TedarikKontrolSatiri
{
    public Guid? UrunId { get; set; }
    public string UrunAdi { get; set; } = string.Empty;
    public decimal SiparisMiktar { get; set; }
    public decimal TeslimMiktar { get; set; }
    public decimal Fark { get; set; }
    public TedarikKontrolDurumu Durum { get; set; }
}
