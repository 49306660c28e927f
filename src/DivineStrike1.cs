/*
 * Damages a character in play, then adds one turn to each of the caster's sigils made from
 * holySymbolTemplate.
 */
using UnityEngine;

public class DivineStrike1 : Damage {
	public Card holySymbolTemplate;

	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		if(targetCard is Character && ((Character)targetCard).IsInPlay())
		{
			((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
			foreach (Sigil sigil in thisCard().controllingPlayer.sigilsInPlay)
			{
				// Sigils are matched by the template they were made from, not by name. Sigil
				// upkeep only happens if the target was in play.
				if(sigil.originalTemplate == holySymbolTemplate)
				{
					sigil.SetTurnsRemaining(sigil.GetTurnsRemaining() + 1);
				}
			}
		}
	}
}
