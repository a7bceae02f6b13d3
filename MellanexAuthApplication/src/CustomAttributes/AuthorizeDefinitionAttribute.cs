/*
 * Marks an action method with a menu name, a definition text and an ActionType, at most once per
 * method.
 */
using Mellanex.Auth.Application.Enums;

namespace Mellanex.Auth.Application.CustomAttributes;

[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public class AuthorizeDefinitionAttribute : Attribute
{
    public string Menu { get; set; }
    public string Definition { get; set; }
    public ActionType ActionType { get; set; }
}
