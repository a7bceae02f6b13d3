namespace Mellanex.Restoran.Persistence.Services.Yedek;

/// <summary>
/// Ozellik is the key used for foreign-key lookup, while Sutun is the physical name used in SQL.
/// </summary>
public record YedekKolonu(
    // Model özelliği, PostgreSQL sütunu, sütun türü, boş olabilir, işaret ettiği tablo (ilişkili özelliklerde),
    // sütun türünün uuid olup olmadığı.
    string Ozellik,
    string Sutun,
    string Tur,
    bool BosOlabilir,
    string? HedefTablo,
    bool KimlikMi);
