using Mellanex.Library.Domain.Entities.Common;

namespace Mellanex.Restoran.Domain.Entities;

/// <summary>
/// Kullanıcının kendi adıyla kaydettiği opsiyon seti — örneğin "Pişme durumu".
/// Ürüne bağlı değil; seçilince içindeki gruplar ürüne kopyalanır.
/// </summary>
public class SecenekSablonu : MellanexBaseEntity
{
    public string Ad { get; set; } = string.Empty;

    /// <summary>
    /// Opsiyon gruplarının serileştirilmiş hâli.
    /// </summary>
    public string Icerik { get; set; } = string.Empty;
}
