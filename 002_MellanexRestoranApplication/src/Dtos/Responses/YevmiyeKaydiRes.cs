/*
 * Represents one journal entry with voucher id, number and type, date, description, debit and
 * credit totals and its lines. FisTuru is a string here, unlike the enum used in MuhasebeFisiRes.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class YevmiyeKaydiRes
{
    public Guid FisId { get; set; }
    public string FisNo { get; set; } = string.Empty;
    public string FisTuru { get; set; } = string.Empty;
    public DateTime Tarih { get; set; }
    public string? Aciklama { get; set; }
    public decimal BorcToplam { get; set; }
    public decimal AlacakToplam { get; set; }
    public List<YevmiyeSatiriRes> Satirlar { get; set; } = new();
}
