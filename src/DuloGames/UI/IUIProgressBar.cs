/*
 * Contract for a progress bar exposing a readable and writable fill amount.
 */
namespace DuloGames.UI
{
	public interface IUIProgressBar
	{
		float fillAmount { get; set; }
	}
}
