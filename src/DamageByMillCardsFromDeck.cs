/// <summary>
/// Discards cardsToMill cards from the controller's deck, then deals the inherited damage to the
/// target. On top of the base targeting rules, the deck must hold at least cardsToMill cards.
/// </summary>
public class DamageByMillCardsFromDeck : Damage
{
    public int cardsToMill;
    public override void AbilityFunction(AbilityAffectedCardEvent gameEvent, Card targetCard)
    {
        if (targetCard is Character && ((Character)targetCard).IsInPlay())
        {
            for (int i =0; i < cardsToMill; i++)
            {
                thisCard().controllingPlayer.DiscardACardFromDeck();
            }
            
            ((Character)targetCard).TakeDamageFrom(thisCard(), damageAmount, damageType);
        }
    }

    public override bool CanTargetCard(Card targetCard)
    {
        return base.CanTargetCard(targetCard) && !(thisCard().controllingPlayer.cardsInDeck.Count < cardsToMill);
    }
}
