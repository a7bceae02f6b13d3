/*
 * Request where only Ad is non-null and starts empty; Kod, Adres and Aciklama are optional and
 * Aktif starts true.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class DepoReq : MellanexDto
{
    public string Ad { get; set; } = string.Empty;
    public string? Kod { get; set; }
    public string? Adres { get; set; }
    public string? Aciklama { get; set; }
    public bool Aktif { get; set; } = true;
}
