using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Merkezden şubelere paylaşılacak içeriği tanımlayan şablon.
/// </summary>
public class PaylasimSablonu:MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;
    public string? Aciklama { get; set; }

    /// <summary>
    /// Hangi bölümlerin dahil edileceği.
    /// </summary>
    public bool SeceneklerDahil { get; set; } = true;

    public bool RecetelerDahil { get; set; }
    public bool KombolarDahil { get; set; }
    
    /// <summary>
    /// Salon ve masa krokileri dahil mi.
    /// </summary>
    public bool MekanDahil { get; set; }

    /// <summary>
    /// Free-form settings string. It may be null.
    /// </summary>
    public string? TabloAyarlari { get; set; }

    /// <summary>
    /// Initialised empty. An empty list means no category is selected.
    /// </summary>
    public List<Guid> KategoriIdleri { get; set; } = [];
}
