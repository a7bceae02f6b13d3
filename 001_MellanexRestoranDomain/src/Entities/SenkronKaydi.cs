using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Artımlı senkronda son hangi değişimin uygulandığının izi — hangi tablodan
/// hangi satırın ilerlediğini gösterir.
/// </summary>
public class SenkronKaydi : MellanexBaseEntity
{
    public Guid KayitId { get; set; }
    public Guid SubeId { get; set; }
    public string Tablo { get; set; } = string.Empty;
    /// <summary>
    /// The change up to which this table row has been applied; newer changes are the ones still to
    /// process.
    /// </summary>
    public DateTime UygulananDegisim { get; set; }
}
