/*
 * Represents one payment against an adisyon: the payment type and its cash and account flags, an
 * optional account, the receiving staff member, amounts and the payment time. Tutar, OdenenTutar
 * and ParaUstu are separate decimals; nothing here computes one from the others.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class OdemeRes : MellanexDto
{
    public Guid Id { get; set; }
    public Guid AdisyonId { get; set; }
    public Guid OdemeTipiId { get; set; }
    public string? OdemeTipiAdi { get; set; }
    public bool NakitMi { get; set; }
    public bool CariMi { get; set; }
    public Guid? CariId { get; set; }
    public string? CariAdi { get; set; }
    public string? Aciklama { get; set; }
    public Guid AlanPersonelId { get; set; }
    public string? AlanPersonelAdi { get; set; }
    public decimal Tutar { get; set; }
    public decimal OdenenTutar { get; set; }
    public decimal ParaUstu { get; set; }
    public DateTime OdemeTarihi { get; set; }
}
