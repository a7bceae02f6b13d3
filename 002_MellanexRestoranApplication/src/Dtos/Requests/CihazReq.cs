/*
 * Request where Uygulama defaults to Pos, Ad starts empty and Aktif starts true, while KasaAdi and
 * BolgeSalonId are optional.
 */
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class CihazReq : MellanexDto
{
    public CihazUygulamasi Uygulama { get; set; } = CihazUygulamasi.Pos;
    public string Ad { get; set; } = string.Empty;
    public string? KasaAdi { get; set; }
    public Guid? BolgeSalonId { get; set; }
    /// <summary>
    /// IpAdresi is a free string, and no format is checked here.
    /// </summary>
    public string? IpAdresi { get; set; }
    public bool Aktif { get; set; } = true;
}
