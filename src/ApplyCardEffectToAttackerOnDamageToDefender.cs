/*
 * When this card takes positive damage from a Character during that attacker's controller's turn,
 * it stores the attacker and triggers. It then applies cardEffect back to the attacker if the
 * attacker is still in play.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectToAttackerOnDamageToDefender : ApplyCardEffect
{
    private Card attacker;
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        // The attacker field holds the most recent qualifying attacker; one that has left play
        // gives no targets.
        if (((Character)attacker).IsInPlay())
        {
            targets.Add(attacker);
        }
        return targets;
    }
    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.amount > 0 && gameEvent.defenderCard == thisCard() && gameEvent.attackerCard is Character && gameEvent.attackerCard.controllingPlayer == GC().GetCurrentPlayer())
        {
            attacker = gameEvent.attackerCard;
            GC().StackTrigger(this);
        }
    }
}
