namespace Mellanex.Restoran.Application.Dtos.Requests;

/// <summary>
/// Adisyona müşteri bilgisi atama isteği.
/// </summary>
public class AdisyonMusteriReq
{
    /// <summary>
    /// Customer details assigned to an order; unlike the other requests, this one does not derive
    /// from MellanexDto.
    /// </summary>
    public string? MusteriAdi { get; set; }
    public string? MusteriTelefon { get; set; }
    public string? MusteriAdres { get; set; }
    /// <summary>
    /// Defaults to true, so the customer is also saved as an account unless the client opts out.
    /// </summary>
    public bool CariKaydet { get; set; } = true;
}
