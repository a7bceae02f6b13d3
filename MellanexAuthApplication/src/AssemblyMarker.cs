/*
 * An empty internal static class that declares no members.
 */
namespace Mellanex.Auth.Application;

internal static class AssemblyMarker
{
}
