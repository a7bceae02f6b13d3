/*
 * Holds a FisTuru, a Tarih, an optional Aciklama and a list of MuhasebeFisSatiriReq rows that
 * starts empty.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MuhasebeFisiReq : MellanexDto
{
    public FisTuru FisTuru { get; set; }
    public DateTime Tarih { get; set; }
    public string? Aciklama { get; set; }
    public List<MuhasebeFisSatiriReq> Satirlar { get; set; } = new();
}
