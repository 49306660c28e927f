/*
 * Whenever the controller's hero deals damage, a percentage roll may stack a trigger. The trigger
 * adds one turn to each of the controller's sigils built from holySymbolTemplate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillAddUseToHolySymbolOnAttack : Ability
{
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
		using (List<Sigil>.Enumerator enumerator = this.thisCard().controllingPlayer.sigilsInPlay.ConvertAll(c => (Sigil)c).GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.originalTemplate == this.holySymbolTemplate)
				{
					enumerator.Current.SetTurnsRemaining(enumerator.Current.GetTurnsRemaining() + 1);
				}
			}
		}
	}

	public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
	{
		// The int overload of Range(1, 101) returns 1 to 100, so a percentageChance of 25 passes
		// on 25 of the 100 values, 0 never passes and 100 always does. Counterattack hits pass
		// only when includeCounterAttacks is set.
		if (UnityEngine.Random.Range(1, 101) <= this.percentageChance && gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero())
		{
			if (this.includeCounterAttacks)
			{
				base.GC().StackTrigger(this);
				return;
			}
			if (!gameEvent.isCounterAttack)
			{
				base.GC().StackTrigger(this);
			}
		}
	}

	public Card holySymbolTemplate;

	public bool includeCounterAttacks;

	public int percentageChance;
}
