using System.Text.Json.Serialization;
using Mellanex.Library.DTO.Common;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Cihaz oturumu açma isteği. <see cref="IpAdresi"/> için gelen değer yok sayılır.</summary>
public class OturumBaslatReq : MellanexDto
{
    /// <summary>
    /// Device identity string; it defaults to empty.
    /// </summary>
    public string CihazKimligi { get; set; } = string.Empty;
    public CihazUygulamasi Uygulama { get; set; } = CihazUygulamasi.GarsonMobil;
    public string? CihazAdi { get; set; }
    /// <summary>
    /// Excluded from JSON, so a client can never set it in the body.
    /// </summary>
    [JsonIgnore]
    public string? IpAdresi { get; set; }
}
