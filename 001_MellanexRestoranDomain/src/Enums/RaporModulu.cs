namespace Mellanex.Restoran.Domain.Enums;

/// <summary>
/// Starts at 1, so zero selects neither the restaurant nor quick-sale table.
/// </summary>
public enum RaporModulu
{
    Restoran = 1,   // Adisyon tablosu — masa/salon, servis tipi katmanlari dahil
    HizliSatis = 2  // Paket tablosu — masa/salon yok, satis kanali ayirt edilir
}
