/*
 * Represents an accounting voucher with its number, FisTuru type, date, debit and credit totals,
 * description, active flag and a nested list of voucher lines. The totals are stored values, not
 * computed from Satirlar here, and the list starts empty.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Application.Dtos.Common;
using Mellanex.Restoran.Domain.Enums;
using IMellanexIdDto = Mellanex.Restoran.Application.Dtos.Common.IMellanexIdDto;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class MuhasebeFisiRes : MellanexDto, IMellanexIdDto
{
    public Guid Id { get; set; }
    public string FisNo { get; set; } = string.Empty;
    public FisTuru FisTuru { get; set; }
    public DateTime Tarih { get; set; }
    public decimal BorcToplam { get; set; }
    public decimal AlacakToplam { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; }
    public List<MuhasebeFisSatiriRes> Satirlar { get; set; } = new();
}
