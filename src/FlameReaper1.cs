/*
 * Weapon ability that draws its controller a card each time a card on the opponent's side takes
 * more than 0 fire damage while this is the equipped weapon.
 */
using UnityEngine;

public class FlameReaper1 : Ability
{

    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
		    this.thisCard().controllingPlayer.DrawACard();
	  }
    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        // The damage source is not checked, so fire from any card counts as long as the defender
        // is on the opponent's side.
        if (	gameEvent.amount > 0
                && gameEvent.defenderCard.controllingPlayer == this.thisCard().controllingPlayer.GetOpponent()
                && gameEvent.damageType == DamageType.Fire
                && this.thisCard().controllingPlayer.currentWeapon == this.thisCard()
            )
      	{
      		GC().StackTrigger( this );
		}
    }
}
