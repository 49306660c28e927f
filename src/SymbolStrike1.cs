/*
 * Damage ability that spends up to two turns from its controller's holy symbol sigil and scales
 * the hit by the number of turns spent. Targeting and resolving both search for a sigil made from
 * holySymbolTemplate, so without one it can't target and deals nothing.
 */
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

//Basic Attack - Deal damage to target character
public class SymbolStrike1 : Damage
{
    
    public Card holySymbolTemplate;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            int turnsToRemove = 0;
            foreach(Sigil sigil in thisCard().controllingPlayer.sigilsInPlay)
            {
                if(sigil.originalTemplate == holySymbolTemplate)
                {
                    // Example: damageAmount 3 and a sigil with 5 turns left removes 2 turns for 6
                    // damage; with 1 turn left, 1 turn is removed for 3 damage.
                    turnsToRemove = Mathf.Min(2, sigil.GetTurnsRemaining());
                    for(int i = 0; i < turnsToRemove; i++)
                        sigil.ReduceDuration();
                    // Only the first matching sigil is shortened, even when several share the
                    // template.
                    break;
                }
            }
            if(turnsToRemove > 0)
            {
                ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount * turnsToRemove, damageType);
            }
        }
    }
    /// <summary>
    /// Enemy creatures are offered only while a matching sigil is in play; otherwise no target is
    /// valid.
    /// </summary>
    public override bool CanTargetCard(Card targetCard)
    {
        foreach(Sigil sigil in thisCard().controllingPlayer.sigilsInPlay)
        {
            if(sigil.originalTemplate == holySymbolTemplate)
            {
                return (base.CanTargetCard(targetCard) &&
                    targetCard is Creature &&
                    targetCard.controllingPlayer != thisCard().controllingPlayer);
            }
        }
        return false;
        
    }
}
