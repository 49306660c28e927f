/*
 * Weapon ability that gains 1 durability when its hero, while this card is the equipped weapon,
 * deals damage that leaves a creature at 0 life or less.
 */
using UnityEngine;

public class ExecutionerWeapon1 : Ability
{
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
			// Checked again at resolution, so the bonus applies only if this card is still the
			// equipped weapon then.
			if (this.thisCard().controllingPlayer.currentWeapon == this.thisCard()) {
				( (Weapon) this.thisCard() ).SetCurrentDurability( ( (Weapon) this.thisCard() ).GetCurrentDurability() + 1 );
			}
	  }
    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // Heroes are excluded before the Creature cast, and damage of 0 does not count.
        if (	gameEvent.amount > 0
                && gameEvent.attackerCard == this.thisCard().controllingPlayer.GetHero()
                && this.thisCard().controllingPlayer.currentWeapon == this.thisCard()
                && !(gameEvent.defenderCard is Hero)
                && ((Creature)gameEvent.defenderCard ).GetCurrentLife() <= 0
            )
      	{
      		GC().StackTrigger( this );
		}
    }
}
