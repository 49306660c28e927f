/*
 * At the end of its controller's turn, while this sigil is in play, it deals damage to the
 * opposing hero. With damageEqualsDuration set, the amount is the sigil's remaining turns at
 * resolution instead of the configured damageAmount.
 */
using System;
using System.Collections.Generic;

public class SigilDamageEnemyHero : Damage
{
    public bool damageEqualsDuration;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            if (damageEqualsDuration)
            {
                // This overwrites damageAmount, and the field keeps the new value afterwards. For
                // example, 3 turns remaining gives 3 damage.
                damageAmount = ((Sigil)thisCard()).GetTurnsRemaining();
            }
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType, null, false, false);
            return;
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        // Only the opponent's hero passes this check, so AIFindTarget returns either that hero or
        // null.
        if (targetCard is Hero && targetCard == thisCard().controllingPlayer.GetOpponent().GetHero())
        {
            return true;
        }
        return false;
    }

    public override List<Card> CalculateTargets(Character target = null)
    {
        List<Card> targets = new List<Card>();
        // The target list always holds exactly the opposing hero.
        targets.Add(thisCard().controllingPlayer.GetOpponent().GetHero());
        return targets;
    }

    public override Character AIFindTarget()
    {
        if (CanTargetCard(thisCard().controllingPlayer.GetOpponent().GetHero()))
        {
            return thisCard().controllingPlayer.GetOpponent().GetHero();
        }
        return null;
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (thisCard().controllingPlayer == gameEvent.player && ((Sigil)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
