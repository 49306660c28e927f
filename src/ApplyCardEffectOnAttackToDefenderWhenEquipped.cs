/*
 * Weapon ability: it triggers when the controller's hero deals positive damage to a Character on
 * its own turn while this weapon is equipped, but not on a counterattack. It remembers that
 * defender and applies cardEffect to it if the defender is still in play.
 */
using System.Collections.Generic;
using UnityEngine;

public class ApplyCardEffectOnAttackToDefenderWhenEquipped : ApplyCardEffect
{
    /// <summary>
    /// Each qualifying hit sets this field and CalculateTargets reads it, so a hit must happen
    /// before targets are calculated.
    /// </summary>
    private Card defender;
    public override List<Card> CalculateTargets(Character target)
    {
        List<Card> targets = new List<Card>();
        if (((Character)defender).IsInPlay())
        {
            targets.Add(defender);
        }
        return targets;
    }
    public override void OnCharacterDamaged(CharacterDamagedEvent gameEvent)
    {
        if(gameEvent.amount > 0 && gameEvent.attackerCard == thisCard().controllingPlayer.GetHero() && gameEvent.defenderCard is Character && gameEvent.attackerCard.controllingPlayer == GC().GetCurrentPlayer() && ((Weapon)thisCard()).IsEquipped() && !gameEvent.isCounterAttack)
        {
            defender = gameEvent.defenderCard;
            GC().StackTrigger(this);
        }
    }
}
