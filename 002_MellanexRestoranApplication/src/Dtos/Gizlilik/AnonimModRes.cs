/*
 * Response saying whether anonymous mode is on, with optional brand text.
 */
namespace Mellanex.Restoran.Application.Dtos.Gizlilik;

public class AnonimModRes
{
    public bool Acik { get; set; }
    public string? MarkaMetni { get; set; }
}
