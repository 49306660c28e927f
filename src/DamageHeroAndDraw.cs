/// <summary>
/// Draws up to cardsToDraw cards for the controller, skipping draws once the deck is empty, then
/// deals the inherited damage to the target. Only the controller's own hero can be targeted, and
/// only while the deck holds at least one card. The AI uses it only when the hero's life exceeds
/// damageAmount.
/// </summary>
public class DamageHeroAndDraw : Damage
{
    public int cardsToDraw;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            for (int i =0; i < cardsToDraw; i++)
            {
                if(thisCard().controllingPlayer.cardsInDeck.Count >= 1)
                    thisCard().controllingPlayer.DrawACard();
            }
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return (targetCard == thisCard().controllingPlayer.GetHero()) && !(thisCard().controllingPlayer.cardsInDeck.Count < 1);
    }

    //AI logic
    public override Character AIFindTarget()
    {
        if (thisCard().controllingPlayer.GetHero().GetCurrentLife() > damageAmount && CanTargetCard(thisCard().controllingPlayer.GetHero()))
        {
                return thisCard().controllingPlayer.GetHero();
        }
        return null;
    }
}
