/*
 * When this card deals positive damage to a Character on its controller's turn, it stores the
 * defender and triggers. It then applies cardEffect to that defender if it is still in play.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectOnDamageToDefender : ApplyCardEffect
{
    private Card defender;
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        // A defender that has left play gives an empty target list, so the effect is not applied.
        if (((Character)defender).IsInPlay())
        {
            targets.Add(defender);
        }
        return targets;
    }
    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if (gameEvent.amount > 0 && gameEvent.attackerCard == thisCard() && gameEvent.defenderCard is Character && gameEvent.attackerCard.controllingPlayer == GC().GetCurrentPlayer())
        {
            defender = gameEvent.defenderCard;
            GC().StackTrigger(this);
        }
    }
}
