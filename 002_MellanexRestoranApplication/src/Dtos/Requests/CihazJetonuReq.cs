/*
 * Holds one Jeton string, empty by default, and no other fields.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class CihazJetonuReq
{
    public string Jeton { get; set; } = string.Empty;
}
