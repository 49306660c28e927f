/*
 * Element kinds a color scheme distinguishes; Image comes first, making it the default.
 */
namespace DuloGames.UI
{
	public enum ColorSchemeElementType
	{
		Image,
		Link
	}
}
