/*
 * Contract for slots exposing spell info and a settable cooldown component.
 */
using UnityEngine;

namespace DuloGames.UI
{
	public interface IUISlotHasCooldown
	{
		UISpellInfo GetSpellInfo();
		UISlotCooldown cooldownComponent { get; }
		void SetCooldownComponent(UISlotCooldown cooldown);
	}
}
