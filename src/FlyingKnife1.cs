/*
 * Weapon ability: whenever its controller summons a creature while it is equipped, it deals damage
 * equal to its current attack. The damage goes to one random pick among the opposing creatures in
 * play and the opposing hero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlyingKnife1 : Damage {
    public override void AbilityFunction (AbilityAffectedCardEvent gameEvent, Card targetCard) {
        this.damageAmount = ( (Weapon) this.thisCard() ).GetCurrentAttack();
        List<Card> cardsToProcess = new List<Card>();
        cardsToProcess.AddRange(this.thisCard().controllingPlayer.GetOpponent().cardsInPlay);
        // The hero is always added, so the pool holds at least one entry and int Random.Range
        // (upper bound excluded) always has an index to pick.
        cardsToProcess.Add(this.thisCard().controllingPlayer.GetOpponent().GetHero());
        ( (Character) cardsToProcess[Random.Range(0, cardsToProcess.Count)] ).TakeDamageFrom(
            this.thisCard(),
            this.damageAmount,
            this.damageType
        );
	}
	  public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
	  {
	    if (gameEvent.playerWhoSummoned == this.thisCard().controllingPlayer && this.thisCard().controllingPlayer.currentWeapon == this.thisCard())
      	{
      		GC().StackTrigger(this);
      	}
	  }
}
