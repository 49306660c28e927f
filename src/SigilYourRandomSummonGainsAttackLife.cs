/*
 * At the end of its controller's turn, while this sigil is in play and the controller has a
 * creature in play, one random friendly creature gains life and attack.
 */
using System;

public class SigilYourRandomSummonGainsAttackLife : Ability
{
    public int attackAmountToAdd;

    public int lifeAmountToAdd;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // The board is checked again at resolution, since it may have emptied after the trigger
        // stacked.
        if (thisCard().controllingPlayer.cardsInPlay.Count > 0)
        {
            Creature creature = (Creature)thisCard().controllingPlayer.cardsInPlay[UnityEngine.Random.Range(0, thisCard().controllingPlayer.cardsInPlay.Count)];
            if (lifeAmountToAdd > 0)
            {
                // Max life and current life both rise by lifeAmountToAdd, and attack is set to the
                // unmodified attack plus attackAmountToAdd.
                creature.maxLife += lifeAmountToAdd;
                creature.RestoreLifeFrom(thisCard(), lifeAmountToAdd, null);
            }
            // Amounts of zero or less are ignored, so neither stat can be lowered here.
            if (attackAmountToAdd > 0)
            {
                creature.SetCurrentAttack(creature.GetUnmodifiedCurrentAttack() + attackAmountToAdd);
            }
        }
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.player && ((Sigil)thisCard()).IsInPlay() && thisCard().controllingPlayer.cardsInPlay.Count > 0)
        {
            GC().StackTrigger(this);
        }
    }
}
