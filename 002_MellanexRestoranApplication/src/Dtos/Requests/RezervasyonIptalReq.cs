/*
 * Holds only an optional Neden string, which is null when not supplied.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class RezervasyonIptalReq
{
    public string? Neden { get; set; }
}
