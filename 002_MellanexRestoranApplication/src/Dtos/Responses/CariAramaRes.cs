/*
 * Search result that pairs an int ToplamSayi with CariRes rows in Kayitlar, which starts as an
 * empty array rather than null.
 */
namespace Mellanex.Restoran.Application.Dtos.Responses;

public class CariAramaRes
{
    public int ToplamSayi { get; set; }

    public IEnumerable<CariRes> Kayitlar { get; set; } = Array.Empty<CariRes>();
}
