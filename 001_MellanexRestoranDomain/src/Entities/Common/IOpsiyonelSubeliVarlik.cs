namespace Mellanex.Restoran.Domain.Entities.Common;

/// <summary>
///  Şube kapsamı isteğe bağlı olan varlık arayüzüdür.
/// </summary>
public interface IOpsiyonelSubeliVarlik
{
    /// <summary>
    ///  Bu varlığın ait olduğu şubenin kimliği.
    /// </summary>
    Guid? SubeId { get; set; }
}
