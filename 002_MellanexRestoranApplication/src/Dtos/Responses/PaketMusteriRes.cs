/*
 * Has no Id; a profile carries only optional name, phone and address, an order count and an
 * optional last order date.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>
/// Paket servis için müşteri profili.
/// </summary>
public class PaketMusteriRes : MellanexDto
{
    public string? MusteriAdi { get; set; }
    public string? MusteriTelefon { get; set; }
    public string? MusteriAdres { get; set; }
    public int SiparisSayisi { get; set; }
    public DateTime? SonSiparisTarihi { get; set; }
}
