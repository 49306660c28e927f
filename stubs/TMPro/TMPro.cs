// Stand-in for TextMesh Pro: the namespace only (the game imports it and calls nothing in it).
namespace TMPro
{
    internal static class NamespacePlaceholder
    {
    }
}
