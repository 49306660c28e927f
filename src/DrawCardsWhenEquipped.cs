using UnityEngine;


//Lets the wielder draw cards at the start of their turn while equipped
public class DrawCardsWhenEquipped : Ability
{
    public int cardsToDraw;

    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        // A cardsToDraw of zero or less draws nothing.
        for (int i = 0; i < cardsToDraw; i++)
        {
            thisCard().controllingPlayer.DrawACard();
        }
    }

    public override void OnTurnStarted(TurnStartedEvent gameEvent)
    {
        // Fires only on the controller's own turn; the cards are drawn when the stacked trigger
        // resolves.
        if (thisCard().controllingPlayer == gameEvent.currentPlayer && ((Weapon)thisCard()).IsEquipped())
        {
            GC().StackTrigger(this);
        }
    }
}
