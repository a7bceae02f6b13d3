/*
 * An empty class with only a parameterless constructor, so it holds no state.
 */
namespace Mellanex.Library.Localization
{
    public class MellanexResource
    {
        public MellanexResource()
        {
        }
    }
}
