/*
 * Carries an integer Miktar and an optional Aciklama; Miktar is zero when unset.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KontorYukleReq : MellanexDto
{
    public int Miktar { get; set; }
    public string? Aciklama { get; set; }
}
