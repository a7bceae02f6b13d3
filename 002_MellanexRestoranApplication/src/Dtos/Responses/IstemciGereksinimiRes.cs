/*
 * Describes client version requirements, with every version held as a plain string, so nothing
 * here parses or orders them. IstemciKurulumuRes is optional through a nullable property and
 * carries a file name, a size as a long, a hash string and a download path.
 */
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Responses;

public class IstemciGereksinimiRes : MellanexDto
{
    public string SunucuSurumu { get; set; } = string.Empty;
    public string MasaustuEnAzSurum { get; set; } = string.Empty;

    /// <summary>Mobil platform → en az zorunlu sürüm.</summary>
    public IReadOnlyDictionary<string, string> MobilEnAzSurumleri { get; set; } = new Dictionary<string, string>();

    public IstemciKurulumuRes? IstemciKurulumu { get; set; }
}

public class IstemciKurulumuRes : MellanexDto
{
    public string Surum { get; set; } = string.Empty;
    public string DosyaAdi { get; set; } = string.Empty;
    public long DosyaBoyutu { get; set; }
    public string DosyaHash { get; set; } = string.Empty;

    public string IndirmeYolu { get; set; } = string.Empty;
}
