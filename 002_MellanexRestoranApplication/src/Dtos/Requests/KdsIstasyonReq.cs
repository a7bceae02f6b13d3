/*
 * Request DTO deriving from MellanexDto; Ad starts empty rather than null, YaziciId may stay null,
 * and Aktif starts true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class KdsIstasyonReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public short Sira { get; set; }
    public bool EkranVarMi { get; set; }
    public Guid? YaziciId { get; set; }
    public bool Aktif { get; set; } = true;
}
