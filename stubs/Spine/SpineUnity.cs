// Stand-in for Spine's Unity runtime: the namespace only (the game imports it and calls nothing in it).
namespace Spine.Unity
{
    internal static class NamespacePlaceholder
    {
    }
}
