using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>Bu lisansı mobil köprüye kaydetme isteği.</summary>
public class MobilKopruKayitReq : MellanexDto
{
    /// <summary>
    /// When true, asks for a new key during registration.
    /// </summary>
    public bool AnahtariYenile { get; set; }
}
