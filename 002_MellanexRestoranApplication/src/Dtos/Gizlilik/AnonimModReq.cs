/*
 * Request to change anonymous mode: a password, an optional on/off flag and optional brand text.
 */
namespace Mellanex.Restoran.Application.Dtos.Gizlilik;

public class AnonimModReq
{
    public string Sifre { get; set; } = string.Empty;
    public bool? Acik { get; set; }
    public string? MarkaMetni { get; set; }
}
