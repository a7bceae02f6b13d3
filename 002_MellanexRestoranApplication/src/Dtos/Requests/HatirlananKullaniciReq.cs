/*
 * Pairs a CihazKimligi string with a list of KullaniciAdlari that starts empty, never null.
 */
namespace Mellanex.Restoran.Application.Dtos.Requests;

public class HatirlananKullaniciReq
{
    /// <summary>Cihazın kimliği.</summary>
    public string CihazKimligi { get; set; } = string.Empty;

    public List<string> KullaniciAdlari { get; set; } = new();
}
