// Stand-in for the UnityEngine.UI namespace. The game imports it in several scripts but uses none of its types, so
// the namespace only has to exist.
namespace UnityEngine.UI
{
    internal static class NamespaceMarker
    {
    }
}
