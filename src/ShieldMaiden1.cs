/*
 * When this card's own creature is summoned, it stacks a trigger that adds a copy of
 * spellTemplate1 to its controller's hand. A copy of spellTemplate2 is added as well if the summon
 * came from the delayed zone.
 */
using System;

public class ShieldMaiden1 : Ability
{
    public Spell spellTemplate1;
    public Spell spellTemplate2;

    private bool castFromDelayZone;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        Card card = thisCard().controllingPlayer.CreateCardFromTemplate(spellTemplate1);
        thisCard().controllingPlayer.ReturnCardToHand(card);

        if (castFromDelayZone)
        {
            Card card2 = thisCard().controllingPlayer.CreateCardFromTemplate(spellTemplate2);
            thisCard().controllingPlayer.ReturnCardToHand(card2);
        }
    }

    public override void OnCreatureSummoned(CreatureSummonedEvent gameEvent)
    {
        if (gameEvent.creature == thisCard())
        {
            // The flag is saved here because AbilityFunction runs later and does not receive the
            // summon event.
            castFromDelayZone = gameEvent.castFromDelayedZone;
            GC().StackTrigger(this);
        }
    }
}
