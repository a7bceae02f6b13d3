/*
 * Holds only an optional OdaId, which is null when not supplied.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class RezervasyonGirisReq
{
    public Guid? OdaId { get; set; }
}
