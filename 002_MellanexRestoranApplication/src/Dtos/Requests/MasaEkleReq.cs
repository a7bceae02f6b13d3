using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Aktif masaya eklenecek ek sipariş isteği.</summary>
public class MasaEkleReq : MellanexDto
{
    /// <summary>Eklenecek masa.</summary>
    public Guid MasaId { get; set; }
}
