namespace Mellanex.Restoran.Persistence.Senkron;

/// <summary>
/// Bir senkron tablosunun SQL üretimi için gereken özeti.
/// </summary>
/// <param name="Tablo">Tablonun adı.</param>
/// <param name="Kolonlar">Tablonun sütunları.</param>
/// <param name="SubeKolonuVar">Tabloda kendi <c>SubeId</c> sütunu var mı?</param>
/// <param name="SubeKolonuBosOlabilir">Tablodaki <c>SubeId</c> sütunu boş olabilir mi?</param>
/// <param name="SubeyeAit">Tablonun satırları şubeye ait mi?</param>
/// <param name="Ebeveynler">Bu tablonun FK ile bağlı olduğu ebeveyn tablolar.</param>
public sealed record SenkronTabloBilgisi(
    string Tablo,
    IReadOnlyList<string> Kolonlar,
    bool SubeKolonuVar,
    bool SubeKolonuBosOlabilir,
    bool SubeyeAit,
    IReadOnlyList<SenkronEbeveyni> Ebeveynler);
