/*
 * While this card is in its controller's hand, each start of that player's turn queues a trigger
 * that deals necrotic damage to their own hero. The damage equals the highest current attack among
 * creatures in that hand.
 */
using System;
using System.Linq;
using UnityEngine;

public class DamageHeroIfInHandBasedOnMaxAttackSummonHandCard : Ability
{
    public bool notTurn0;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
	    // Starts at 0, so a hand with no creatures deals 0 damage; for creatures with attack 3 and
	    // 5 the result is 5.
	    int highestAttack = 0;
	    foreach (Card card in thisCard().controllingPlayer.cardsInHand)
	    {
		    if (card is Creature && ((Creature)card).GetCurrentAttack() > highestAttack)
		    {
			    highestAttack = ((Creature)card).GetCurrentAttack();
		    }
	    }
	    
	    thisCard().controllingPlayer.GetHero().TakeDamageFrom(thisCard(), highestAttack, DamageType.Necrotic, null, false, false);
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
	    if (gameEvent.currentPlayer == thisCard().controllingPlayer && thisCard().controllingPlayer.cardsInHand.Contains(thisCard()))
	    {
		    if (!notTurn0 || GC().GetCurrentRound() > 0)
		    {
			    GC().StackTrigger(this);
		    }
	    }
    }
	
}
