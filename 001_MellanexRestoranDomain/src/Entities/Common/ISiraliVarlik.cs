namespace Mellanex.Restoran.Domain.Entities.Common;

/// <summary>
///  Ekrandaki sırası kullanıcı tarafından belirlenen varlıklar için arayüz.
/// </summary>
public interface ISiraliVarlik
{
    /// <summary>
    ///  Ekrandaki sırası.
    /// </summary>
    short Sira { get; set; }
}
