/*
 * Places a Numara and a Kapasite under a SalonId; Aktif defaults to true and the shorts to zero.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

public class MasaReq : MellanexDto
{
    public Guid SalonId { get; set; }
    public short Numara { get; set; }
    public short Kapasite { get; set; }
    public bool Aktif { get; set; } = true;
}
