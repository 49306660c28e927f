/*
 * At the end of its controller's turn, while this creature is in play, it triggers and gives the
 * hero armor equal to the turns remaining on each sigil made from holySymbolTemplate.
 */
using UnityEngine;

public class AlliedSpirit1 : Ability
{
    public Card holySymbolTemplate;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        foreach (Sigil sigil in thisCard().controllingPlayer.sigilsInPlay)
        {
            if (sigil.originalTemplate == holySymbolTemplate)
            {
                // Armor is added once per matching sigil, so sigils with 2 and 3 turns left give 5
                // armor in total.
                sigil.controllingPlayer.GetHero().AddArmor(thisCard(), sigil.GetTurnsRemaining());
            }
        }
    }

    public override void OnTurnEnded(TurnEndedEvent gameEvent)
    {
        if (gameEvent.player == thisCard().controllingPlayer && ((Creature)thisCard()).IsInPlay())
        {
            GC().StackTrigger(this);
        }
    }
}
