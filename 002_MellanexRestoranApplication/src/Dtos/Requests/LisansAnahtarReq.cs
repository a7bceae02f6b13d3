/*
 * Wraps a single Anahtar string, which is empty rather than null by default.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class LisansAnahtarReq
{
    public string Anahtar { get; set; } = string.Empty;
}
