/*
 * Shade choices for a color scheme, with Light as the zero default.
 */
namespace DuloGames.UI
{
	public enum ColorSchemeShade
	{
		Light,
		Dark,
		Lightest,
		Darkest,
		Tribal,
		Button,
		WindowHeader
	}
}
