// Stand-in for the DarkTonic.MasterAudio and InControl packages: the game only names their
// namespaces in using lines, so each namespace holds a placeholder type, needed for it to exist.
namespace DarkTonic.MasterAudio
{
    // Placeholder so that the namespace exists; the game uses nothing from MasterAudio.
    internal static class NamespacePlaceholder
    {
    }
}

namespace InControl
{
    // Placeholder so that the namespace exists; the game uses nothing from InControl.
    internal static class NamespacePlaceholder
    {
    }
}
