namespace Mellanex.Restoran.Domain.Entities.Common;

/// <summary>
///  Şubeye özel veriyi temsil eden varlık arayüzü.
/// </summary>
public interface ISubeliVarlik
{
    /// <summary>
    ///  Bu varlığın ait olduğu şubenin kimliği.
    /// </summary>
    Guid SubeId { get; set; }
}
