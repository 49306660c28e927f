/*
 * Works as a delayed card that stacks at the start of its controller's turn. On resolution it
 * summons non-collectible copies of creatureToSummon into every free slot up to seven in play, but
 * only if the controller's hero took no damage during the opponent's turn. Either way the card is
 * then discarded. A damage subscription on the bus builds the running total, and the start of the
 * opponent's turn resets it.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;
using Random = UnityEngine.Random;


public class NobleLord1 : Ability
{
	public Creature creatureToSummon;
    /// <summary>
    /// Holds the damage dealt to the controller's hero while the opponent is the current player. A
    /// value of zero lets the summon go ahead.
    /// </summary>
    int damageTakenPreviousOpponentsTurn;
	
	public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
	{
        if(damageTakenPreviousOpponentsTurn == 0)
        {
            // With 3 cards in play, 4 copies are summoned. Max keeps the count at zero when seven
            // or more are already in play.
            int copiesSummoned = Mathf.Max(0, 7-thisCard().controllingPlayer.cardsInPlay.Count);
		
            for(int i = 0; i < copiesSummoned; i ++)
            {
                Card summonedCreature = thisCard().controllingPlayer.CreateCardFromTemplate(creatureToSummon);
                summonedCreature.collectible = false;
                thisCard().controllingPlayer.SummonCreature((Creature)summonedCreature);
            }
        }
        thisCard().controllingPlayer.DiscardCard(thisCard());
	}

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        if(this.thisCard().controllingPlayer == gameEvent.currentPlayer && this.thisCard().controllingPlayer.delayedCard == this.thisCard())
        {
            GC().StackTrigger(this);
        }
        if(this.thisCard().controllingPlayer == gameEvent.currentPlayer.GetOpponent())
        {
            damageTakenPreviousOpponentsTurn = 0;
        }
    }   

    protected override void OtherStartItems()
    {
        base.OtherStartItems();
        GC().Bus.Subscribe<CharacterDamagedEvent>(OnDamage);
    }

    protected override void OtherOnDestroyItems()
    {
        base.OtherOnDestroyItems();
        GC().Bus.Unsubscribe<CharacterDamagedEvent>(OnDamage);
    }

    public void OnDamage(CharacterDamagedEvent gameEvent)
    {
        if(this.thisCard().controllingPlayer.GetOpponent() == GC().GetCurrentPlayer() && gameEvent.defenderCard == this.thisCard().controllingPlayer.GetHero())
        {
            // Amounts of zero or less are skipped, so they cannot lower the total.
            if(gameEvent.amount > 0)
            {
                damageTakenPreviousOpponentsTurn += gameEvent.amount;
            }
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        // No card passes as a target for this ability.
        return false;
    }
}
