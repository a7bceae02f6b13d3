using Microsoft.AspNetCore.Mvc.Abstractions;
using Mellanex.Auth.Application.CustomAttributes;
using Mellanex.Restoran.Domain.Enums;

namespace Mellanex.Restoran.Infrastructure.Filters;

/// <summary>
/// Bu imzayı taşıyan eylemler YetkiDenetimiFilter tarafından denetlenmez; yetki kendi içlerinde denetlenir.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class IslemYetkisiAttribute(string belirti) : Attribute
{
    /// <summary>
    /// YetkiDenetimiFilter only checks whether this attribute is present; it never reads Belirti.
    /// </summary>
    public string Belirti { get; } = belirti;
}

/// <summary>
/// Denetleyici veya eylemi YetkiDenetimiFilter denetiminin dışında tutar.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class YetkiDenetimiDisiAttribute : Attribute;
