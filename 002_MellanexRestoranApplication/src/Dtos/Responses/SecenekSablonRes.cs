using Mellanex.Restoran.Application.Dtos.SecenekSablon;

namespace Mellanex.Restoran.Application.Dtos.Responses;

/// <summary>Şablon listesi sayfasının tablosu için özet.</summary>
public class SecenekSablonRes
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Counts only, for the list table; the groups themselves come in SecenekSablonDetayRes.
    /// </summary>
    public int GrupSayisi { get; set; }
    public int KullananSayisi { get; set; }
}

/// <summary>
/// Şablon düzenleme ekranına verilen detay.
/// Gruplar düz JSON metni olarak gelmez — şablon sihirbazı kullanıcıya bu hali gösterir,
/// arada ayrıştırma hatası yaşanmasın diye doğrudan liste döner.
/// </summary>
public class SecenekSablonDetayRes
{
    public Guid Id { get; set; }
    public string Ad { get; set; } = string.Empty;
    /// <summary>
    /// Starts empty, so a template with no groups sends an empty list.
    /// </summary>
    public List<SablonGrup> Gruplar { get; set; } = new();
    public int KullananSayisi { get; set; }
}
