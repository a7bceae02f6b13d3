using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// İşlemi yalnızca belirtilen rollerdeki personele açar.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class RolKisitiAttribute : Attribute
{
    /// <summary>
    /// An empty list lets no role through when YetkiDenetimiFilter falls back to this restriction.
    /// </summary>
    public RolKisitiAttribute(params PersonelRol[] roller)
    {
        Roller = roller;
    }

    public IReadOnlyCollection<PersonelRol> Roller { get; }
}
