namespace Mellanex.Auth.Application;

public static class AssemblyMarker
{
}
