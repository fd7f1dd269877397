// Stand-in for the UnityEngine.Video namespace. The game imports it in some layout scripts but uses none of its
// types, so the namespace only has to exist.
namespace UnityEngine.Video
{
    internal static class NamespaceMarker
    {
    }
}
